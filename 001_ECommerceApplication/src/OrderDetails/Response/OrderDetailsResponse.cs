/*
 * Immutable record describing one order line: its ids, product and variant names, SKU, quantity,
 * prices and active flag.
 */
namespace ECommerce.Application.OrderDetails.Response;

/// <summary>
/// Only the line id is positional; every other value is set with an object initializer.
/// </summary>
public sealed record OrderDetailsResponse(
    long OdrDtlId)
{
    public long OdrId { get; init; }
    public long PrdId { get; init; }
    public long VarId { get; init; }
    public string PrdName { get; init; } = string.Empty;
    public string VarName { get; init; } = string.Empty;
    public string SKU { get; init; } = string.Empty;
    public int Qty { get; init; }
    public decimal UnitPrice { get; init; }
    /// <summary>
    /// Set on its own; nothing here derives it from Qty and UnitPrice.
    /// </summary>
    public decimal TotalPrice { get; init; }
    public bool IsActive { get; init; }
}
