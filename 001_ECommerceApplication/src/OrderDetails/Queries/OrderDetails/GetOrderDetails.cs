/*
 * Lists every active order-detail row as response objects, ordered by OdrDtlId and read without
 * change tracking. The query takes no parameters and its validator has no rules, so any request
 * passes validation.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.OrderDetails.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.OrderDetails.Queries.OrderDetails;

public sealed record GetOrderDetailsQuery : IRequest<IReadOnlyList<OrderDetailsResponse>>;

public sealed class GetOrderDetailsQueryHandler : IRequestHandler<GetOrderDetailsQuery, IReadOnlyList<OrderDetailsResponse>>
{
    private readonly IApplicationDbContext context;

    public GetOrderDetailsQueryHandler(IApplicationDbContext context)
    {
        this.context = context;
    }

    public async Task<IReadOnlyList<OrderDetailsResponse>> Handle(GetOrderDetailsQuery request,
        CancellationToken cancellationToken)
    {
        // The filter, ordering and projection run in the database, so only the mapped columns are
        // selected. With no active rows the result is an empty list, and IsActive in each item is
        // always true.
        return await this.context.OrderDetails
            .AsNoTracking()
            .Where(entity => entity.IsActive)
            .OrderBy(entity => entity.OdrDtlId)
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
            .ToListAsync(cancellationToken);
    }
}

public sealed class GetOrderDetailsQueryValidator : AbstractValidator<GetOrderDetailsQuery>
{
}
