/*
 * Fetches one active order-detail row by OdrDtlId as a response object, or null when no active row
 * has that id. The validator rejects ids of zero or below.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.OrderDetails.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.OrderDetails.Queries.OrderDetails;

public sealed class GetOrderDetailsByIdQueryHandler : IRequestHandler<GetOrderDetailsByIdQuery, OrderDetailsResponse?>
{
    private readonly IApplicationDbContext context;

    public GetOrderDetailsByIdQueryHandler(IApplicationDbContext context)
    {
        this.context = context;
    }

    /// <summary>
    /// The method is not async: the EF task is returned directly, so callers that await it get its
    /// result or exception unchanged.
    /// </summary>
    public Task<OrderDetailsResponse?> Handle(GetOrderDetailsByIdQuery request, CancellationToken cancellationToken)
    {
        // A row that exists but has IsActive false yields null, the same as a missing id.
        // SingleOrDefaultAsync throws if more than one row matches.
        return this.context.OrderDetails
            .AsNoTracking()
            .Where(entity => entity.OdrDtlId == request.OdrDtlId && entity.IsActive)
            .Select(entity => new OrderDetailsResponse(entity.OdrDtlId)
            {
                OdrId = entity.OdrId,
                PrdId = entity.PrdId,
                VarId = entity.VarId,
                PrdName = entity.PrdName,
                VarName = entity.VarName,
                SKU = entity.SKU,
                Qty = entity.Qty,
                UnitPrice = entity.UnitPrice,
                TotalPrice = entity.TotalPrice,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}

public sealed class GetOrderDetailsByIdQueryValidator : AbstractValidator<GetOrderDetailsByIdQuery>
{
    public GetOrderDetailsByIdQueryValidator()
    {
        // For example, an OdrDtlId of 0 or -5 fails this rule, while 1 passes.
        RuleFor(command => command.OdrDtlId).GreaterThan(0);
    }
}
