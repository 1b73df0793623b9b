/*
 * Loads every active review in ascending RvuId order and maps each one into a ReviewMstResponse
 * inside the query. The read is untracked and has no paging, so the whole active set is returned
 * in one list.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.ReviewMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ReviewMst.Queries.ReviewMst;

public sealed class GetReviewMstsQueryHandler : IRequestHandler<GetReviewMstsQuery, IReadOnlyList<ReviewMstResponse>>
{
    private readonly IApplicationDbContext _context;
    public GetReviewMstsQueryHandler(IApplicationDbContext context) => _context = context;

    public async Task<IReadOnlyList<ReviewMstResponse>> Handle(GetReviewMstsQuery request, CancellationToken cancellationToken)
    {
        // With no active reviews this returns an empty list, not null. Ordering by RvuId keeps the
        // sequence the same across calls while the data is unchanged.
        return await _context.ReviewMsts
            .AsNoTracking()
            .Where(entity => entity.IsActive)
            .OrderBy(entity => entity.RvuId)
            .Select(entity => new ReviewMstResponse(entity.RvuId)
            {
                PrdId = entity.PrdId,
                UserId = entity.UserId,
                Rating = entity.Rating,
                Title = entity.Title,
                Comment = entity.Comment,
                IsVerifiedPurchase = entity.IsVerifiedPurchase,
                IsApproved = entity.IsApproved,
                IsActive = entity.IsActive,
            })
            .ToListAsync(cancellationToken);
    }
}
