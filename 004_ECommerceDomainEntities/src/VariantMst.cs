/*
 * Describes a product variant, linked to its product through PrdId, with its own SKU, name, price,
 * stock quantity and weight.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class VariantMst : BaseEntity
{
    public long    VarId      { get; set; }
    public long    PrdId      { get; set; }

    public string  VarSKU      { get; set; } = string.Empty;

    public string  VarName    { get; set; } = string.Empty;

    public decimal VarPrice    { get; set; }

    public int     VarStockQty { get; set; }

    public decimal VarWeight   { get; set; }

    public VariantMst() { }
}
