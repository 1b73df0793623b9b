/*
 * Looks up one active order master row by its id and returns it as a read-only response, or null
 * when no active row matches. The handler builds the response inside the query itself, and a
 * companion validator rejects ids that are not positive.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.OrderMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.OrderMst.Queries.OrderMst;

public sealed class GetOrderMstByIdQueryHandler(IApplicationDbContext context) : IRequestHandler<GetOrderMstByIdQuery, OrderMstResponse?>
{
    /// <summary>
    /// A deactivated order returns null, exactly as a missing one does. The Select is translated
    /// into SQL, so only the listed columns are read, and AsNoTracking skips change tracking for
    /// results that are never saved.
    /// </summary>
    public Task<OrderMstResponse?> Handle(GetOrderMstByIdQuery request, CancellationToken cancellationToken) =>
        context.OrderMsts
            .AsNoTracking()
            .Where(entity => entity.OdrId == request.OdrId && entity.IsActive)
            .Select(entity => new OrderMstResponse(entity.OdrId)
            {
                UserId = entity.UserId,
                OrderNumber = entity.OrderNumber,
                OrderStatusId = entity.OrderStatusId,
                SubTotal = entity.SubTotal,
                DiscPercentage = entity.DiscPercentage,
                DiscAmount = entity.DiscAmount,
                TaxPercent = entity.TaxPercent,
                TaxAmount = entity.TaxAmount,
                ShippingAmount = entity.ShippingAmount,
                TotalAmount = entity.TotalAmount,
                Currency = entity.Currency,
                ShippingAddressId = entity.ShippingAddressId,
                BillingAddressId = entity.BillingAddressId,
                Remarks = entity.Remarks,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
}

public sealed class GetOrderMstByIdQueryValidator : AbstractValidator<GetOrderMstByIdQuery>
{
    /// <summary>
    /// An OdrId of 0 or below fails validation.
    /// </summary>
    public GetOrderMstByIdQueryValidator() => RuleFor(command => command.OdrId).GreaterThan(0);
}
