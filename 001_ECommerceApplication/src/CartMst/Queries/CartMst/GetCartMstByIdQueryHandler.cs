/*
 * Reads a single active cart by id, without tracking, and maps its columns straight into the
 * response in the database query.
 */
using ECommerce.Application.CartMst.Response;
using ECommerce.Application.Interfaces;
using Microsoft.EntityFrameworkCore;
using MediatR;

namespace ECommerce.Application.CartMst.Queries.CartMst;

public sealed class GetCartMstByIdQueryHandler : IRequestHandler<GetCartMstByIdQuery, CartMstResponse>
{
    private readonly IApplicationDbContext _context;

    public GetCartMstByIdQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<CartMstResponse> Handle(GetCartMstByIdQuery request, CancellationToken cancellationToken)
    {
        // Returns null when no active cart has this id, and throws if more than one row matches.
        return _context.CartMsts
            .AsNoTracking()
            .Where(entity => entity.CartId == request.CartId && entity.IsActive)
            .Select(entity => new CartMstResponse(entity.CartId)
            {
                UserId = entity.UserId,
                SessionId = entity.SessionId,
                DiscPercentage = entity.DiscPercentage,
                DiscAmount = entity.DiscAmount,
                ExpiresAt = entity.ExpiresAt,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}
