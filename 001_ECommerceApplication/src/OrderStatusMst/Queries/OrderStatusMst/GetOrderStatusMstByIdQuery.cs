/*
 * Looks up one active order status by its key and returns it as a response, or null when none
 * matches. The query runs without change tracking and projects straight into
 * OrderStatusMstResponse, so no entity is loaded. The validator rejects ids of zero or below.
 */
using System.Linq;
using System.Linq.Expressions;
using ECommerce.Application.Interfaces;
using ECommerce.Application.OrderStatusMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.OrderStatusMst.Queries.OrderStatusMst;

public sealed record GetOrderStatusMstByIdQuery(long OrderStatusId) : IRequest<OrderStatusMstResponse?>;

public sealed class GetOrderStatusMstByIdQueryHandler : IRequestHandler<GetOrderStatusMstByIdQuery, OrderStatusMstResponse?>
{
    private readonly IApplicationDbContext _context;

    public GetOrderStatusMstByIdQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<OrderStatusMstResponse?> Handle(GetOrderStatusMstByIdQuery request, CancellationToken cancellationToken)
    {
        return _context.OrderStatusMsts.AsNoTracking()
            .Where(entity => entity.OrderStatusId == request.OrderStatusId && entity.IsActive)
            .Select(entity => new OrderStatusMstResponse(entity.OrderStatusId)
            {
                StatusCode = entity.StatusCode,
                StatusName = entity.StatusName,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}

public sealed class GetOrderStatusMstByIdQueryValidator : AbstractValidator<GetOrderStatusMstByIdQuery>
{
    public GetOrderStatusMstByIdQueryValidator()
    {
        RuleFor(command => command.OrderStatusId).GreaterThan(0);
    }
}
