/*
 * Describes a coupon through its code and description, a DiscountType string with a DiscountValue,
 * limits on the order amount and on the discount size, a usage count kept against UsageLimit, and
 * a StartsOn to ExpiresOn window.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class CouponMst : BaseEntity
{
    public long     CouponId            { get; set; }
    public string   CouponCode          { get; set; } = string.Empty;
    public string   CouponDescription   { get; set; } = string.Empty;
    /// <summary>
    /// A free-form string, and this class does not restrict which values it may take.
    /// </summary>
    public string   DiscountType        { get; set; } = string.Empty;

    public decimal DiscountValue       { get; set; }
    public decimal MinimumOrderAmount  { get; set; }
    public decimal MaximumDiscount     { get; set; }

    public int     UsageLimit          { get; set; }
    /// <summary>
    /// Both counts are plain settable ints, and nothing in this class compares UsedCount with
    /// UsageLimit.
    /// </summary>
    public int     UsedCount           { get; set; }

    public DateTime StartsOn            { get; set; }
    public DateTime ExpiresOn           { get; set; }

    public CouponMst() { }

    /// <summary>
    /// Parameters map by position: value, minimum and maximum go to DiscountValue,
    /// MinimumOrderAmount and MaximumDiscount. IsDeleted and DeletedOn keep their BaseEntity
    /// defaults.
    /// </summary>
    public CouponMst(long id, string code, string description, string type, decimal value, decimal minimum, decimal maximum, int usageLimit, int usedCount, DateTime startsOn, DateTime expiresOn, bool active, long createdBy, DateTime createdOn, long modifiedBy, DateTime modifiedOn)
    {
        CouponId = id;
        CouponCode = code;
        CouponDescription = description;
        DiscountType = type;
        DiscountValue = value;
        MinimumOrderAmount = minimum;
        MaximumDiscount = maximum;
        UsageLimit = usageLimit;
        UsedCount = usedCount;
        StartsOn = startsOn;
        ExpiresOn = expiresOn;
        IsActive = active;
        CreatedBy = createdBy;
        CreatedOn = createdOn;
        ModifiedBy = modifiedBy;
        ModifiedOn = modifiedOn;
    }
}
