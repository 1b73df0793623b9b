/*
 * Holds one order line: the product and variant ids stored alongside their names and the SKU, the
 * quantity, a UnitPrice and a TotalPrice.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class OrderDetails : BaseEntity
{
    public long    OdrDtlId   { get; set; }
    public long    OdrId       { get; set; }

    public long    PrdId      { get; set; }

    public string  PrdName    { get; set; } = string.Empty;
    public long    VarId      { get; set; }
    public string  VarName    { get; set; } = string.Empty;

    public string  SKU        { get; set; } = string.Empty;

    public int     Qty        { get; set; }

    public decimal UnitPrice  { get; set; }
    /// <summary>
    /// Set independently of UnitPrice and Qty, and nothing here works it out from them.
    /// </summary>
    public decimal TotalPrice { get; set; }

    public OrderDetails() { }
}
