/*
 * Pairs one coupon id with one category id. The two-argument constructor leaves the audit fields
 * at their BaseEntity defaults.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class CouponCategoryMst : BaseEntity
{
    public long CouponId   { get; set; }
    public long CategoryId { get; set; }

    public CouponCategoryMst() { }

    public CouponCategoryMst(long couponId, long categoryId)
    {
        CouponId = couponId;
        CategoryId = categoryId;
    }
}
