/*
 * Immutable records that carry a product variant's SKU, name, price, stock and weight, along with
 * its attribute options, as query replies.
 */
namespace ECommerce.Application.ProductMst.Response;
public sealed record ProductVariantResponse(
    long VarId,
    string VarSKU,
    string VarName,
    decimal VarPrice,
    int VarStockQty,
    decimal VarWeight,
    IReadOnlyList<ProductVariantOptionResponse> Options
);

/// <summary>
/// Pairs an attribute id with the option value that the variant holds for that attribute.
/// </summary>
public sealed record ProductVariantOptionResponse(
    long AttributeId,
    string OptionValue
);
