/*
 * Checks variant input: each variant's option combination must be unique, attributes must be
 * distinct within a variant, and SKUs must be distinct across variants.
 */
using System.Text.Json;

namespace ECommerce.Application.ProductMst.Commands;

internal static class ProductVariantInputValidation
{
    /// <summary>
    /// The key keeps option order, so callers sort first; values are trimmed and upper-cased, which
    /// makes " small" and "SMALL" produce the same key.
    /// </summary>
    public static string CreateCombinationKey(IReadOnlyList<ProductVariantOptionInput> options) =>
        JsonSerializer.Serialize(options.Select(option => new { option.AttributeId, Value = option.OptionValue.Trim().ToUpperInvariant() }));

    public static bool HasUniqueCombinations(IReadOnlyList<ProductVariantInput>? variants)
    {
        if (variants is null)
        {
            return true;
        }

        // A null variant, an empty option list or a blank option value fails the whole check.
        if (variants.Any(variant => variant is null ||
            variant.Options is not { Count: > 0 } ||
            variant.Options.Any(option => option is null || string.IsNullOrWhiteSpace(option.OptionValue))))
        {
            return false;
        }

        var keys = variants.Select(variant => CreateCombinationKey(variant.Options
            .OrderBy(option => option.AttributeId)
            .ThenBy(option => option.OptionValue, StringComparer.OrdinalIgnoreCase)
            .ToArray()));
        return keys.Distinct(StringComparer.OrdinalIgnoreCase).Count() == variants.Count;
    }

    public static bool HasDistinctAttributes(IReadOnlyList<ProductVariantOptionInput>? options) =>
        options is not null &&
        options.All(option => option is not null) &&
        options.Select(option => option.AttributeId).Distinct().Count() == options.Count;

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, a null list passes; otherwise every SKU must be
    /// non-blank and unique after trimming, ignoring case.
    /// </summary>
    public static bool HasUniqueSkus(IReadOnlyList<ProductVariantInput>? variants) =>
        variants is null || variants.All(variant => variant is not null && !string.IsNullOrWhiteSpace(variant.VarSKU)) &&
        variants.Select(variant => variant.VarSKU.Trim()).Distinct(StringComparer.OrdinalIgnoreCase).Count() == variants.Count;
}
