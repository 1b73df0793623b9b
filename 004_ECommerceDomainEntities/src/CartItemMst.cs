/*
 * Records one line of a cart, tied to its cart through CartId: the product and variant chosen, how
 * many, and at what Price.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class CartItemMst : BaseEntity
{
    public long    CItemId { get; set; }
    public long    CartId  { get; set; }
    public long    PrdId   { get; set; }
    public long    VarId   { get; set; }
    public int     Qty     { get; set; }
    public decimal Price   { get; set; }
    public CartItemMst()
    {
    }

    /// <summary>
    /// Maps id to CItemId, productId to PrdId and variantId to VarId. IsDeleted and DeletedOn keep
    /// their BaseEntity defaults.
    /// </summary>
    public CartItemMst(long id, long cartId, long productId, long variantId, int qty, decimal price, bool active, long createdBy, DateTime createdOn, long modifiedBy, DateTime modifiedOn)
    {
        CItemId = id;
        CartId = cartId;
        PrdId = productId;
        VarId = variantId;
        Qty = qty;
        Price = price;
        IsActive = active;
        CreatedBy = createdBy;
        CreatedOn = createdOn;
        ModifiedBy = modifiedBy;
        ModifiedOn = modifiedOn;
    }
}
