/*
 * Records that a coupon was applied to an order, with the amount applied and the time it was
 * applied.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class CouponOrderMst : BaseEntity
{
    public long     CouponId      { get; set; }
    public long     OdrId      { get; set; }

    public decimal  AppliedAmount { get; set; }

    public DateTime AppliedOn     { get; set; }

    public CouponOrderMst() { }

    /// <summary>
    /// AppliedOn comes from the caller, while CreatedOn and the other audit fields keep their
    /// BaseEntity defaults.
    /// </summary>
    public CouponOrderMst(long couponId, long orderId, decimal amount, DateTime appliedOn)
    {
        CouponId = couponId;
        OdrId = orderId;
        AppliedAmount = amount;
        AppliedOn = appliedOn;
    }
}
