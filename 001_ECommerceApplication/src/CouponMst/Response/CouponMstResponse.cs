/*
 * Carries one coupon's data as an immutable record: the id comes through the constructor, and
 * every other value can only be set in an object initializer.
 */
namespace ECommerce.Application.CouponMst.Response;

public sealed record CouponMstResponse(long CouponId)
{
    /// <summary>
    /// Unset text fields read as empty strings rather than null, while unset numbers, dates and the
    /// flag keep their type defaults.
    /// </summary>
    public string CouponCode { get; init; } = string.Empty;
    public string CouponDescription { get; init; } = string.Empty;
    public string DiscountType { get; init; } = string.Empty;
    public decimal DiscountValue { get; init; }
    public decimal MinimumOrderAmount { get; init; }
    public decimal MaximumDiscount { get; init; }
    public int UsageLimit { get; init; }
    public int UsedCount { get; init; }
    public DateTime StartsOn { get; init; }
    public DateTime ExpiresOn { get; init; }
    public bool IsActive { get; init; }
}
