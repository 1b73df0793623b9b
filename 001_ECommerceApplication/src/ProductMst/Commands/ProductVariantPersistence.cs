/*
 * Reconciles a product's stored variants with a submitted list. ApplyAsync validates the input,
 * loads the product's existing variants with their option rows, and matches each submitted variant
 * to an existing one by its set of attribute options. Matches are updated and reactivated,
 * unmatched existing variants are deactivated rather than deleted, and unmatched submissions
 * become new variants. New variants are saved first so their VarId is populated before their
 * option rows are added, and a final save stores everything else.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Common;
using ECommerce.Domain.Entities;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ProductMst.Commands;

using VariantMst = ECommerce.Domain.Entities.VariantMst;
using VariantOptionMst = ECommerce.Domain.Entities.VariantOptionMst;

internal static class ProductVariantPersistence
{
    public static async Task ApplyAsync(
        IApplicationDbContext context,
        long productId,
        IReadOnlyList<ProductVariantInput>? variants,
        CancellationToken cancellationToken)
    {
        // A null list leaves variants untouched, but an empty list deactivates every existing
        // variant because none of them gets matched.
        if (variants is null)
        {
            return;
        }

        if (variants.Any(variant => variant.Options is null || variant.Options.Count == 0))
        {
            throw new InvalidOperationException("Every variant must include at least one attribute option.");
        }

        if (variants.Any(variant => !ProductVariantInputValidation.HasDistinctAttributes(variant.Options)))
        {
            throw new InvalidOperationException("A variant can include only one option per attribute.");
        }

        var existingVariants = await context.VariantMsts
            .Where(variant => variant.PrdId == productId)
            .ToListAsync(cancellationToken);
        var existingVariantIds = existingVariants.Select(variant => variant.VarId).ToArray();

        // Skips the option query when the product has no variants yet.
        var existingOptions = existingVariantIds.Length == 0
            ? new List<VariantOptionMst>()
            : await context.VariantOptionMsts
                .Where(option => existingVariantIds.Contains(option.VarId))
                .ToListAsync(cancellationToken);
        var optionsByVariant = existingOptions
            .GroupBy(option => option.VarId)
            .ToDictionary(group => group.Key, group => group.ToList());

        var attributeIds = variants
            .SelectMany(variant => variant.Options)
            .Select(option => option.AttributeId)
            .Distinct()
            .ToArray();
        // Holds only the submitted attribute ids that exist and are active; the check against it
        // happens per variant further down.
        var activeAttributeIds = await context.AttributeMsts
            .Where(attribute => attributeIds.Contains(attribute.AttributeId) && attribute.IsActive)
            .Select(attribute => attribute.AttributeId)
            .ToHashSetAsync(cancellationToken);

        // Working copy: each matched variant is removed, and whatever remains afterwards is
        // deactivated.
        var unmatchedVariants = existingVariants.ToList();
        var newVariants = new List<(VariantMst Variant, ProductVariantInput Input)>();
        // Case-insensitive, so two submissions whose keys differ only by letter case count as
        // duplicates.
        var submittedCombinationKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        foreach (var input in variants)
        {
            // Trimming and sorting by attribute and then value make the key independent of the
            // order and padding the caller used.
            var normalizedOptions = input.Options
                .Select(option => new ProductVariantOptionInput(
                    option.AttributeId,
                    option.OptionValue.Trim()))
                .OrderBy(option => option.AttributeId)
                .ThenBy(option => option.OptionValue, StringComparer.OrdinalIgnoreCase)
                .ToArray();
            var combinationKey = ProductVariantInputValidation.CreateCombinationKey(normalizedOptions);

            if (!submittedCombinationKeys.Add(combinationKey))
            {
                throw new InvalidOperationException("Duplicate variant combinations are not allowed.");
            }

            // Checks all existing variants, including inactive or already matched ones, so a
            // combination that already exists may keep an attribute that has since become
            // inactive; only brand-new combinations need active attributes.
            var matchesExistingCombination = existingVariants.Any(variant =>
                optionsByVariant.TryGetValue(variant.VarId, out var options) &&
                AreOptionsEqual(options, normalizedOptions));

            if (normalizedOptions.Any(option => !activeAttributeIds.Contains(option.AttributeId)) &&
                !matchesExistingCombination)
            {
                throw new InvalidOperationException("A new variant references an inactive or unknown attribute.");
            }

            // Searching only the unmatched list means each existing variant is reused by at most
            // one submission.
            var matchingVariant = unmatchedVariants.FirstOrDefault(variant =>
                optionsByVariant.TryGetValue(variant.VarId, out var options) &&
                AreOptionsEqual(options, normalizedOptions));

            if (matchingVariant is null)
            {
                newVariants.Add((new VariantMst
                {
                    PrdId = productId
                }, input));
                continue;
            }

            unmatchedVariants.Remove(matchingVariant);
            ApplyVariantValues(matchingVariant, input);
            matchingVariant.IsActive = true;

            // The indexer cannot miss here, because the match above required TryGetValue to
            // succeed.
            foreach (var option in optionsByVariant[matchingVariant.VarId])
            {
                option.IsActive = true;
            }
        }

        foreach (var removedVariant in unmatchedVariants)
        {
            removedVariant.IsActive = false;
            removedVariant.ModifiedOn = DateTime.UtcNow;

            if (optionsByVariant.TryGetValue(removedVariant.VarId, out var removedOptions))
            {
                foreach (var removedOption in removedOptions)
                {
                    removedOption.IsActive = false;
                    removedOption.ModifiedOn = DateTime.UtcNow;
                }
            }
        }

        foreach (var (variant, input) in newVariants)
        {
            ApplyVariantValues(variant, input);
            context.VariantMsts.Add(variant);
        }

        // The intermediate save runs only when there are inserted variants whose ids the option
        // rows need.
        if (newVariants.Count > 0)
        {
            await context.SaveChangesAsync(cancellationToken);
        }

        foreach (var (variant, input) in newVariants)
        {
            // Uses the caller's options with values trimmed; their order does not matter for
            // storage.
            foreach (var option in input.Options)
            {
                context.VariantOptionMsts.Add(new VariantOptionMst
                {
                    VarId = variant.VarId,
                    AttributeId = option.AttributeId,
                    OptionValue = option.OptionValue.Trim()
                });
            }
        }

        await context.SaveChangesAsync(cancellationToken);
    }

    /// <summary>
    /// SKU and name are trimmed; price, stock and weight are copied unchanged.
    /// </summary>
    private static void ApplyVariantValues(VariantMst variant, ProductVariantInput input)
    {
        variant.VarSKU = input.VarSKU.Trim();
        variant.VarName = input.VarName.Trim();
        variant.VarPrice = input.VarPrice;
        variant.VarStockQty = input.VarStockQty;
        variant.VarWeight = input.VarWeight;
    }

    private static bool AreOptionsEqual(
        IReadOnlyList<VariantOptionMst> existingOptions,
        IReadOnlyList<ProductVariantOptionInput> submittedOptions)
    {
        // Equal when the counts agree and every submitted option has an existing row with the same
        // attribute and a value that matches after trimming, ignoring case. For example, stored
        // {1:"Red ", 2:"L"} matches submitted {1:"red", 2:"L"}.
        return existingOptions.Count == submittedOptions.Count &&
               submittedOptions.All(submittedOption => existingOptions.Any(existingOption =>
                   existingOption.AttributeId == submittedOption.AttributeId &&
                   string.Equals(
                       existingOption.OptionValue.Trim(),
                       submittedOption.OptionValue,
                       StringComparison.OrdinalIgnoreCase)));
    }
}
