using ECommerce.Application.CouponCategoryMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CouponCategoryMst.Queries.CouponCategoryMst;

public sealed class GetCouponCategoryMstsQueryHandler(IApplicationDbContext context) : IRequestHandler<GetCouponCategoryMstsQuery, IReadOnlyList<CouponCategoryMstResponse>>
{
    public async Task<IReadOnlyList<CouponCategoryMstResponse>> Handle(GetCouponCategoryMstsQuery request, CancellationToken cancellationToken)
    {
        // Only active rows are returned, read without tracking and ordered by CouponId and then
        // CategoryId. Each response id is built in the same "CouponId:CategoryId" form that the
        // update and delete commands accept. An empty table gives an empty list.
        return await context.CouponCategoryMsts.AsNoTracking().Where(entity => entity.IsActive).OrderBy(entity => entity.CouponId).ThenBy(entity => entity.CategoryId)
            .Select(entity => new CouponCategoryMstResponse($"{entity.CouponId}:{entity.CategoryId}") { CouponId = entity.CouponId, CategoryId = entity.CategoryId, IsActive = entity.IsActive }).ToListAsync(cancellationToken);
    }
}
