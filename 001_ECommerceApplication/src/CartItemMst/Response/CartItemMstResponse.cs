/*
 * Immutable response record: CItemId is set through the constructor, and the other values only
 * through object initializers.
 */
namespace ECommerce.Application.CartItemMst.Response;

public sealed record CartItemMstResponse(
    long CItemId
)
{
    public long CartId { get; init; }
    public long PrdId { get; init; }
    public long VarId { get; init; }
    public int Qty { get; init; }
    public decimal Price { get; init; }
    public bool IsActive { get; init; }
}
