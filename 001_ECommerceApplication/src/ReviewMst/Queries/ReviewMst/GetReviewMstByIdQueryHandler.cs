/*
 * Looks up one active review by RvuId and builds the ReviewMstResponse inside the query, so only
 * the mapped columns are read and nothing is tracked. A missing or inactive review yields null
 * rather than an error.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.ReviewMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ReviewMst.Queries.ReviewMst;

public sealed class GetReviewMstByIdQueryHandler : IRequestHandler<GetReviewMstByIdQuery, ReviewMstResponse>
{
    private readonly IApplicationDbContext _context;
    public GetReviewMstByIdQueryHandler(IApplicationDbContext context) => _context = context;

    public Task<ReviewMstResponse> Handle(GetReviewMstByIdQuery request, CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync returns null when no row matches but throws if two active rows
        // share the RvuId. Because inactive rows are filtered out, the response's IsActive is
        // always true.
        return _context.ReviewMsts
            .AsNoTracking()
            .Where(entity => entity.RvuId == request.RvuId && entity.IsActive)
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
            .SingleOrDefaultAsync(cancellationToken);
    }
}
