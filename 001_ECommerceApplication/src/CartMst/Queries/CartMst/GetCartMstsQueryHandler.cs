/*
 * Lists every active cart as response objects. The filter, ordering and mapping all run in one
 * untracked database query.
 */
using ECommerce.Application.CartMst.Response;
using ECommerce.Application.Interfaces;
using Microsoft.EntityFrameworkCore;
using MediatR;

namespace ECommerce.Application.CartMst.Queries.CartMst;

public sealed class GetCartMstsQueryHandler : IRequestHandler<GetCartMstsQuery, IReadOnlyList<CartMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetCartMstsQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<IReadOnlyList<CartMstResponse>> Handle(GetCartMstsQuery request, CancellationToken cancellationToken)
    {
        return await _context.CartMsts
            .AsNoTracking()
            .Where(entity => entity.IsActive)
            .OrderBy(entity => entity.CartId)
            .Select(entity => new CartMstResponse(entity.CartId)
            {
                UserId = entity.UserId,
                SessionId = entity.SessionId,
                DiscPercentage = entity.DiscPercentage,
                DiscAmount = entity.DiscAmount,
                ExpiresAt = entity.ExpiresAt,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
    }
}
