/*
 * Tracks stock for one product variant at a WarehouseLocation. It keeps the on-hand Quantity, a
 * separate ReservedQty, and the reorder settings ReorderLevel and ReorderQty.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class InventoryMst : BaseEntity
{
    public long      InventoryId       { get; set; }
    public long      PrdId             { get; set; }
    public long      VarId             { get; set; }
    public int       Quantity          { get; set; }
    /// <summary>
    /// Stored apart from Quantity, and this class works out no available amount from the two.
    /// </summary>
    public int       ReservedQty       { get; set; }
    public int       ReorderLevel      { get; set; }
    public int       ReorderQty        { get; set; }
    public string    WarehouseLocation { get; set; } = string.Empty;

    public InventoryMst() { }

    /// <summary>
    /// Maps reserved to ReservedQty and warehouse to WarehouseLocation. IsDeleted and DeletedOn
    /// keep their BaseEntity defaults.
    /// </summary>
    public InventoryMst(long id, long productId, long variantId, int quantity, int reserved, int reorderLevel, int reorderQty, string warehouse, bool active, long createdBy, DateTime createdOn, long modifiedBy, DateTime modifiedOn)
    {
        InventoryId = id;
        PrdId = productId;
        VarId = variantId;
        Quantity = quantity;
        ReservedQty = reserved;
        ReorderLevel = reorderLevel;
        ReorderQty = reorderQty;
        WarehouseLocation = warehouse;
        IsActive = active;
        CreatedBy = createdBy;
        CreatedOn = createdOn;
        ModifiedBy = modifiedBy;
        ModifiedOn = modifiedOn;
    }
}
