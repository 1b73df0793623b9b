/*
 * Describes a cart that carries both a UserId and a SessionId, a percentage discount, a flat
 * discount amount and an ExpiresAt time.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class CartMst : BaseEntity
{
    public long CartId { get; set; }
    public long UserId { get; set; }

    public string SessionId { get; set; } = string.Empty;

    public decimal DiscPercentage { get; set; }
    public decimal DiscAmount     { get; set; }

    /// <summary>
    /// Has no initializer, so the empty constructor leaves it at DateTime.MinValue.
    /// </summary>
    public DateTime ExpiresAt { get; set; }

    public CartMst()
    {
    }

    /// <summary>
    /// Takes expiresAt last, after the audit values, so positional callers must keep that order.
    /// The percentage parameter goes to DiscPercentage and amount goes to DiscAmount.
    /// </summary>
    public CartMst(long id, long userId, string sessionId, decimal percentage, decimal amount, bool active, long createdBy, DateTime createdOn, long modifiedBy, DateTime modifiedOn, DateTime expiresAt)
    {
        CartId = id;
        UserId = userId;
        SessionId = sessionId;
        DiscPercentage = percentage;
        DiscAmount = amount;
        IsActive = active;
        CreatedBy = createdBy;
        CreatedOn = createdOn;
        ModifiedBy = modifiedBy;
        ModifiedOn = modifiedOn;
        ExpiresAt = expiresAt;
    }
}
