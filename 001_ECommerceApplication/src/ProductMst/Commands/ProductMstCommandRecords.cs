/*
 * Immutable records carry variant input with per-variant attribute options, and image persistence
 * results as lists of new and removed paths.
 */
namespace ECommerce.Application.ProductMst.Commands;

internal sealed record ProductImagePersistenceResult(
    IReadOnlyList<string> NewImagePaths,
    IReadOnlyList<string> RemovedImagePaths);

public sealed record ProductVariantInput(
    string? VarSKU,
    string VarName,
    decimal VarPrice,
    int VarStockQty,
    decimal VarWeight,
    IReadOnlyList<ProductVariantOptionInput> Options);

/// <summary>
/// Each option pairs an attribute ID with the value chosen for it.
/// </summary>
public sealed record ProductVariantOptionInput(
    long AttributeId,
    string OptionValue);
