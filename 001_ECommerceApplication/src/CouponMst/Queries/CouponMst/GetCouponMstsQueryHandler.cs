/*
 * Lists every coupon not flagged as deleted, ordered by id, as response objects built in the
 * database query. The read is not tracked, so the results cannot be saved back through this
 * context.
 */
using ECommerce.Application.CouponMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CouponMst.Queries.CouponMst;

public sealed class GetCouponMstsQueryHandler : IRequestHandler<GetCouponMstsQuery, IReadOnlyList<CouponMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetCouponMstsQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<IReadOnlyList<CouponMstResponse>> Handle(
        GetCouponMstsQuery request,
        CancellationToken cancellationToken)
    {
        return await _context.CouponMsts
            .AsNoTracking()
            .Where(entity => !entity.IsDeleted)
            .OrderBy(entity => entity.CouponId)
            .Select(entity => new CouponMstResponse(entity.CouponId)
            {
                CouponCode = entity.CouponCode,
                CouponDescription = entity.CouponDescription,
                DiscountType = entity.DiscountType,
                DiscountValue = entity.DiscountValue,
                MinimumOrderAmount = entity.MinimumOrderAmount,
                MaximumDiscount = entity.MaximumDiscount,
                UsageLimit = entity.UsageLimit,
                UsedCount = entity.UsedCount,
                StartsOn = entity.StartsOn,
                ExpiresOn = entity.ExpiresOn,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
    }
}
