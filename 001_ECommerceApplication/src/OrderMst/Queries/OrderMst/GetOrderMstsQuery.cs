/*
 * Returns every active order, sorted by OdrId ascending, as a read-only list of response objects.
 * The query reads without change tracking and projects straight into OrderMstResponse, so only the
 * mapped columns are fetched and no entities are attached to the context. Orders deactivated by
 * the delete handler are left out because it clears IsActive rather than removing rows.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.OrderMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;
using FluentValidation;

namespace ECommerce.Application.OrderMst.Queries.OrderMst;

/// <summary>
/// The query has no filter or paging parameters, so each call returns the full active set.
/// </summary>
public sealed record GetOrderMstsQuery
    : IRequest<IReadOnlyList<OrderMstResponse>>;

public sealed class GetOrderMstsQueryHandler : IRequestHandler<GetOrderMstsQuery, IReadOnlyList<OrderMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetOrderMstsQueryHandler(IApplicationDbContext context) => _context = context;

    public async Task<IReadOnlyList<OrderMstResponse>> Handle(GetOrderMstsQuery request, CancellationToken cancellationToken)
        => await _context.OrderMsts
            .AsNoTracking()
            .Where(entity => entity.IsActive)
            .OrderBy(entity => entity.OdrId)
            .Select(entity => new OrderMstResponse(entity.OdrId
            ) {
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
                IsActive = entity.IsActive})
            .ToListAsync(cancellationToken);
}

/// <summary>
/// The validator declares no rules, so every instance of the query passes validation.
/// </summary>
public sealed class GetOrderMstsQueryValidator : AbstractValidator<GetOrderMstsQuery>
{
}
