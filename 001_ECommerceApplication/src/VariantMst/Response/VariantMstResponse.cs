/*
 * An immutable variant read model whose VarId is set through the constructor and whose other
 * fields are set by object initializers.
 */
namespace ECommerce.Application.VariantMst.Response;

public sealed record VariantMstResponse(long VarId)
{
    public long PrdId { get; init; }
    /// <summary>
    /// Strings default to empty, so an unset SKU or name is never null.
    /// </summary>
    public string VarSKU { get; init; } = string.Empty;
    public string VarName { get; init; } = string.Empty;
    public decimal VarPrice { get; init; }
    public int VarStockQty { get; init; }
    public decimal VarWeight { get; init; }
    public bool IsActive { get; init; }
}
