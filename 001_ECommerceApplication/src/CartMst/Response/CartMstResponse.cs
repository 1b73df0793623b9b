/*
 * Immutable cart result: CartId comes from the constructor, and the other fields are set only
 * through init.
 */
namespace ECommerce.Application.CartMst.Response;

public sealed record CartMstResponse(long CartId)
{
    public long UserId { get; init; }
    /// <summary>
    /// Defaults to an empty string when not initialised.
    /// </summary>
    public string SessionId { get; init; } = string.Empty;
    public decimal DiscPercentage { get; init; }
    public decimal DiscAmount { get; init; }
    public DateTime ExpiresAt { get; init; }
    public bool IsActive { get; init; }
}
