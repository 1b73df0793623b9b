/*
 * Immutable response for a coupon order; its init-only properties can be set only in an object
 * initializer, alongside the positional Identifier.
 */
using System;

namespace ECommerce.Application.CouponOrderMst.Response
{
    public sealed record CouponOrderMstResponse(string Identifier)
    {
        public long CouponId { get; init; }
        public long OdrId { get; init; }
        public decimal AppliedAmount { get; init; }
        public DateTime AppliedOn { get; init; }
        public bool IsActive { get; init; }
    }
}
