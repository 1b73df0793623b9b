/*
 * Updates a product's master record, its images and its variants inside one database transaction,
 * then reconciles image files in storage around the outcome. The handler loads the row by id,
 * copies the request's fields onto it and saves. It then hands off to the image and variant
 * persistence helpers before committing. Images removed by the update are deleted from storage
 * only after the commit succeeds. On an exception, the transaction is rolled back, files newly
 * written by the image step are deleted, and the exception is rethrown.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductMst.Response;
using MediatR;

namespace ECommerce.Application.ProductMst.Commands;

public sealed class UpdateProductMstCommandHandler : IRequestHandler<UpdateProductMstCommand, CommandResult<ProductMstResponse>>
{
    private readonly IApplicationDbContext _context;
    private readonly IProductImageStorage _imageStorage;

    public UpdateProductMstCommandHandler(IApplicationDbContext context, IProductImageStorage imageStorage)
    {
        _context = context;
        _imageStorage = imageStorage;
    }

    public async Task<CommandResult<ProductMstResponse>> Handle(UpdateProductMstCommand request, CancellationToken cancellationToken)
    {
        // The transaction covers the product save and both helper calls, so a failure while saving
        // variants also undoes the product field changes.
        await using var transaction = await _context.Database.BeginTransactionAsync(cancellationToken);
        // Declared outside the try so the catch can see which new files were written; it stays
        // null if the failure happens before image persistence returns.
        ProductImagePersistenceResult? imageResult = null;

        try
        {
            // Forces the payload's key to the route id, so the copy onto the loaded entity cannot
            // point it at another row.
            request.Entity.PrdId = request.Id;
            var entity = await _context.ProductMsts.FindAsync(new object[] { request.Id }, cancellationToken);
            var response = new ProductMstResponse(request.Id);
            if (entity is null)
            {
                await transaction.RollbackAsync(cancellationToken);
                return new CommandResult<ProductMstResponse>(false, response, "ProductMst was not found.");
            }

            entity.PrdId = request.Entity.PrdId;
            entity.SKU = request.Entity.SKU;
            entity.PrdName = request.Entity.PrdName;
            entity.Slug = request.Entity.Slug;
            entity.PrdDescription = request.Entity.PrdDescription;
            entity.Price = request.Entity.Price;
            entity.CompareAtPrice = request.Entity.CompareAtPrice;
            entity.CostPrice = request.Entity.CostPrice;
            entity.CategoryId = request.Entity.CategoryId;
            entity.BrandId = request.Entity.BrandId;
            entity.PrdWeight = request.Entity.PrdWeight;
            entity.IsFeatured = request.Entity.IsFeatured;
            entity.MetaTitle = request.Entity.MetaTitle;
            entity.MetaDescription = request.Entity.MetaDescription;
            entity.IsActive = request.Entity.IsActive;
            entity.ModifiedOn = DateTime.UtcNow;

            _context.ProductMsts.Update(entity);

            await _context.SaveChangesAsync(cancellationToken);

            imageResult = await ProductImagePersistence.ApplyAsync(
                _context, _imageStorage, request.Id, request.Images, request.PrimaryImageIndex, cancellationToken);

            await ProductVariantPersistence.ApplyAsync(_context, request.Id, request.Variants, cancellationToken);

            await transaction.CommitAsync(cancellationToken);

            foreach (var path in imageResult.RemovedImagePaths)
            {
                // Uses CancellationToken.None so a cancellation arriving after the commit does not
                // interrupt file cleanup.
                await _imageStorage.TryDeleteAsync(path, CancellationToken.None);
            }

            return new CommandResult<ProductMstResponse>(true, response, "ProductMst updated.");
        }
        catch (Exception)
        {
            // Uses CancellationToken.None because the caller's token may itself be what caused the
            // failure.
            await transaction.RollbackAsync(CancellationToken.None);
            if (imageResult is not null)
            {
                foreach (var path in imageResult.NewImagePaths)
                {
                    await _imageStorage.TryDeleteAsync(path, CancellationToken.None);
                }
            }

            throw;
        }
    }
}
