/*
 * Links a coupon to a product by id, and its constructor leaves the audit fields at their
 * BaseEntity defaults.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class CouponProductMst : BaseEntity
{
    public long CouponId { get; set; }
    public long PrdId    { get; set; }

    public CouponProductMst() { }

    public CouponProductMst(long couponId, long productId)
    {
        CouponId = couponId;
        PrdId = productId;
    }
}
