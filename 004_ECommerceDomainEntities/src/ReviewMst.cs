/*
 * A user's review of a product, with a rating, text and approval flags.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

/// <summary>
/// A user's review of a product.
/// </summary>
public class ReviewMst : BaseEntity
{
    public long   RvuId              { get; set; }
    public long   PrdId              { get; set; }
    public long   UserId             { get; set; }
    /// <summary>
    /// Rating is a short with no range set in this class, so zero or negative values can be stored
    /// in it.
    /// </summary>
    public short  Rating             { get; set; }
    public string Title              { get; set; } = string.Empty;
    public string Comment            { get; set; } = string.Empty;
    public bool   IsVerifiedPurchase { get; set; }
    public bool   IsApproved         { get; set; }

    public ReviewMst() { }
}
