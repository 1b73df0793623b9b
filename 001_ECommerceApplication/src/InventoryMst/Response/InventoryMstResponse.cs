/*
 * Immutable inventory read model in which only InventoryId comes from the constructor and the rest
 * are filled through object initializers.
 */
namespace ECommerce.Application.InventoryMst.Response;

public sealed record InventoryMstResponse(long InventoryId)
{
    /// <summary>
    /// Declared explicitly and seeded from the constructor parameter, which replaces the property
    /// the record would generate.
    /// </summary>
    public long InventoryId { get; init; } = InventoryId;
    public long PrdId { get; init; }
    public long VarId { get; init; }
    public int Quantity { get; init; }
    public int ReservedQty { get; init; }
    public int ReorderLevel { get; init; }
    public int ReorderQty { get; init; }
    /// <summary>
    /// Empty rather than null when an initializer omits it.
    /// </summary>
    public string WarehouseLocation { get; init; } = string.Empty;
    public bool IsActive { get; init; }
}
