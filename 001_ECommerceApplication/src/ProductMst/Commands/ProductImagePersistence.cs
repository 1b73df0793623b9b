/*
 * Brings a product's active image rows in line with an ordered list in which each entry is either
 * a new image as a data URL or the path of an image the product already has. New images are
 * written through storage and added as rows. Listed existing images are reordered and their
 * primary flag reset, and unlisted active ones are deactivated, all committed by one save. If any
 * step fails, files written during the call are deleted before the exception is rethrown; on
 * success the result reports new and removed paths.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using FluentValidation;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ProductMst.Commands;

using ProductImagesMst = ECommerce.Domain.Entities.ProductImagesMst;

internal static class ProductImagePersistence
{
    internal const int MaxImages = 5;

    public static async Task<ProductImagePersistenceResult> ApplyAsync(
        IApplicationDbContext context,
        IProductImageStorage storage,
        long productId,
        IReadOnlyList<string>? imageValues,
        int? primaryImageIndex,
        CancellationToken cancellationToken)
    {
        // A null list means the images are left unchanged, so nothing is read or saved.
        if (imageValues is null)
        {
            if (primaryImageIndex.HasValue)
            {
                throw new ValidationException("A primary image cannot be selected when no image list is provided.");
            }

            return new ProductImagePersistenceResult([], []);
        }

        var values = imageValues ?? [];
        if (values.Count > MaxImages)
        {
            throw new ValidationException($"A product can have at most {MaxImages} images.");
        }

        // An empty list must come with no primary index, and a non-empty one needs an index inside
        // it: with three values, 0 to 2 pass, while 3 or null fails.
        if (values.Count == 0 ? primaryImageIndex.HasValue : !primaryImageIndex.HasValue || primaryImageIndex < 0 || primaryImageIndex >= values.Count)
        {
            throw new ValidationException("The primary image index must refer to a selected image.");
        }

        var existingImages = await context.ProductImagesMsts
            .Where(image => image.PrdId == productId && image.IsActive)
            .ToListAsync(cancellationToken);
        var existingByPath = existingImages.ToDictionary(image => image.ImagePath);
        var retainedIds = new HashSet<long>();
        var newImagePaths = new List<string>();
        var removedImagePaths = new List<string>();

        try
        {
            for (var index = 0; index < values.Count; index++)
            {
                var value = values[index];
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ValidationException("Product image values cannot be empty.");
                }

                // The prefix check ignores case; a matching value is stored as a file and gets a
                // new row whose SortOrder is its list position.
                if (value.StartsWith("data:image/", StringComparison.OrdinalIgnoreCase))
                {
                    var path = await storage.SaveDataUrlAsync(productId, value, cancellationToken);
                    newImagePaths.Add(path);
                    context.ProductImagesMsts.Add(new ProductImagesMst
                    {
                        PrdId = productId,
                        ImagePath = path,
                        AltText = string.Empty,
                        SortOrder = index,
                        IsPrimary = index == primaryImageIndex,
                        IsActive = true
                    });
                    continue;
                }

                // Any other value must equal, by the dictionary's default string comparison, the
                // path of one of this product's active images.
                if (!existingByPath.TryGetValue(value, out var existingImage))
                {
                    throw new ValidationException("An existing product image is not valid for this product.");
                }

                // Add returns false for an Id already seen, which catches the same path listed
                // twice.
                if (!retainedIds.Add(existingImage.PrdImgId))
                {
                    throw new ValidationException("A product image cannot be selected more than once.");
                }

                existingImage.SortOrder = index;
                existingImage.IsPrimary = index == primaryImageIndex;
                existingImage.ModifiedOn = DateTime.UtcNow;
            }

            // Only rows are deactivated here; this method deletes no stored file for them and just
            // returns their paths.
            foreach (var existingImage in existingImages.Where(image => !retainedIds.Contains(image.PrdImgId)))
            {
                existingImage.IsActive = false;
                existingImage.ModifiedOn = DateTime.UtcNow;
                removedImagePaths.Add(existingImage.ImagePath);
            }

            await context.SaveChangesAsync(cancellationToken);
            return new ProductImagePersistenceResult(newImagePaths, removedImagePaths);
        }
        catch
        {
            // Cleanup passes CancellationToken.None so that newly written files are still deleted
            // when the call was cancelled.
            foreach (var path in newImagePaths)
            {
                await storage.TryDeleteAsync(path, CancellationToken.None);
            }

            throw;
        }
    }
}
