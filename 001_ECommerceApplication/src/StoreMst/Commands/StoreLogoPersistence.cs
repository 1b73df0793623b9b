/*
 * Turns uploaded logo images sent as data URLs into stored files and removes logo files that are
 * no longer referenced. SaveUploadedLogosAsync handles the dark, light and invoice logos in that
 * order. It returns a copy of the input with uploaded values replaced by their saved paths,
 * together with the list of new paths, which callers keep so they can undo the saves if a later
 * step fails. DeleteReplacedLogosAsync compares each previous logo value with its updated value
 * and asks storage to delete the old one when they differ.
 */
using ECommerce.Application.Interfaces;

namespace ECommerce.Application.StoreMst.Commands;

internal static class StoreLogoPersistence
{
    public static async Task<StoreLogoPersistenceResult> SaveUploadedLogosAsync(
        StoreMstInput store,
        IStoreLogoStorage storage,
        CancellationToken cancellationToken)
    {
        // Collects each path as soon as it is written, so a failure partway through knows exactly
        // what to roll back.
        var newLogoPaths = new List<string>();

        try
        {
            var logoDark = await SaveIfUploadedAsync(store.LogoDark, storage, newLogoPaths, cancellationToken);
            var logoLight = await SaveIfUploadedAsync(store.LogoLight, storage, newLogoPaths, cancellationToken);
            var invoiceLogo = await SaveIfUploadedAsync(store.InvoiceLogo, storage, newLogoPaths, cancellationToken);

            return new StoreLogoPersistenceResult(
                store with { LogoDark = logoDark, LogoLight = logoLight, InvoiceLogo = invoiceLogo },
                newLogoPaths);
        }
        catch
        {
            // If the invoice logo fails after the dark and light logos were saved, those two files
            // are deleted here before rethrowing, using CancellationToken.None so cleanup is not
            // skipped on cancellation.
            foreach (var path in newLogoPaths)
            {
                await storage.TryDeleteAsync(path, CancellationToken.None);
            }

            throw;
        }
    }

    public static async Task DeleteReplacedLogosAsync(
        string? previousLogoDark,
        string? previousLogoLight,
        string? previousInvoiceLogo,
        string? updatedLogoDark,
        string? updatedLogoLight,
        string? updatedInvoiceLogo,
        IStoreLogoStorage storage,
        CancellationToken cancellationToken)
    {
        foreach (var (previousPath, updatedPath) in new[]
        {
            (previousLogoDark, updatedLogoDark),
            (previousLogoLight, updatedLogoLight),
            (previousInvoiceLogo, updatedInvoiceLogo)
        })
        {
            // Ordinal comparison, so a value that changes only in letter case still counts as
            // replaced; identical values, including both null, are left alone.
            if (!string.Equals(previousPath, updatedPath, StringComparison.Ordinal))
            {
                await storage.TryDeleteAsync(previousPath ?? string.Empty, cancellationToken);
            }
        }
    }

    private static async Task<string?> SaveIfUploadedAsync(
        string? value,
        IStoreLogoStorage storage,
        ICollection<string> newLogoPaths,
        CancellationToken cancellationToken)
    {
        // Null, blank and any value not starting with "data:image/" (for example an existing
        // stored path) pass through unchanged and are not saved again; the prefix match ignores
        // case, so "data:IMAGE/png;..." is saved.
        if (string.IsNullOrWhiteSpace(value) || !value.StartsWith("data:image/", StringComparison.OrdinalIgnoreCase))
        {
            return value;
        }

        var savedPath = await storage.SaveDataUrlAsync(value, cancellationToken);
        newLogoPaths.Add(savedPath);
        return savedPath;
    }
}
