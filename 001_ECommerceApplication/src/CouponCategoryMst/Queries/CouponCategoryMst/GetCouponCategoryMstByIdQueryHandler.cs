/*
 * Looks up one active coupon-to-category link by a composite text key and returns it as a
 * response, or null. The key is split into two numbers, which both have to match along with
 * IsActive, and the read is not tracked.
 */
using ECommerce.Application.CouponCategoryMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CouponCategoryMst.Queries.CouponCategoryMst;

public sealed class GetCouponCategoryMstByIdQueryHandler : IRequestHandler<GetCouponCategoryMstByIdQuery, CouponCategoryMstResponse?>
{
    private readonly IApplicationDbContext _context;

    public GetCouponCategoryMstByIdQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<CouponCategoryMstResponse?> Handle(
        GetCouponCategoryMstByIdQuery request,
        CancellationToken cancellationToken)
    {
        if (string.IsNullOrWhiteSpace(request.Id)) return null;
        var parts = request.Id.Split(':');
        // The Id must be exactly "couponId:categoryId": "12:7" gives 12 and 7, while "12",
        // "12:7:3" or "a:7" return null without querying.
        if (parts.Length != 2 || !long.TryParse(parts[0], out var couponId) || !long.TryParse(parts[1], out var categoryId)) return null;
        return await _context.CouponCategoryMsts
            .AsNoTracking()
            .Where(entity => entity.CouponId == couponId && entity.CategoryId == categoryId && entity.IsActive)
            .Select(entity => new CouponCategoryMstResponse($"{ entity.CouponId }:{ entity.CategoryId }")
            {
                CouponId = entity.CouponId,
                CategoryId = entity.CategoryId,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}
