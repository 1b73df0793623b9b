/*
 * Lists every active order status as a response object, ordered by ascending OrderStatusId. The
 * handler filters, sorts and projects in one untracked query, and it returns an empty list when no
 * row is active. The paired validator defines no rules, so it accepts every request.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.OrderStatusMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.OrderStatusMst.Queries.OrderStatusMst;

public sealed record GetOrderStatusMstsQuery() : IRequest<IReadOnlyList<OrderStatusMstResponse>>;

public sealed class GetOrderStatusMstsQueryHandler : IRequestHandler<GetOrderStatusMstsQuery, IReadOnlyList<OrderStatusMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetOrderStatusMstsQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<IReadOnlyList<OrderStatusMstResponse>> Handle(GetOrderStatusMstsQuery request, CancellationToken cancellationToken)
    {
        return await _context.OrderStatusMsts.AsNoTracking()
            .Where(entity => entity.IsActive).OrderBy(entity => entity.OrderStatusId)
            .Select(entity => new OrderStatusMstResponse(entity.OrderStatusId)
            {
                StatusCode = entity.StatusCode,
                StatusName = entity.StatusName,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
    }
}

public sealed class GetOrderStatusMstsQueryValidator : AbstractValidator<GetOrderStatusMstsQuery>
{
}
