/*
 * Creates a product master record with its images and variants in one database transaction, and
 * validates the command before it is handled. The handler saves the entity first so that the image
 * and variant helpers get its PrdId, and it commits only after both helpers return. On any
 * exception it rolls back, deletes the image files it had just stored, and rethrows.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductMst.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.ProductMst.Commands;

public sealed class CreateProductMstCommandHandler(
    IApplicationDbContext context,
    IProductImageStorage imageStorage
) : IRequestHandler<CreateProductMstCommand, CommandResult<ProductMstResponse>>
{
    private readonly IApplicationDbContext _context = context;
    private readonly IProductImageStorage _imageStorage = imageStorage;

    public async Task<CommandResult<ProductMstResponse>> Handle(
        CreateProductMstCommand request,
        CancellationToken cancellationToken
    )
    {
        await using var transaction = await _context.Database.BeginTransactionAsync(cancellationToken);
        // Declared outside the try so the catch can see which files were written; if the image
        // step itself throws, this stays null and no files are deleted here.
        ProductImagePersistenceResult? imageResult = null;

        try
        {
            _context.ProductMsts.Add(request.Entity);
            // Saving here, before the helpers run, gives request.Entity its PrdId for them to use.
            await _context.SaveChangesAsync(cancellationToken);

            imageResult = await ProductImagePersistence.ApplyAsync(
                _context,
                _imageStorage,
                request.Entity.PrdId,
                request.Images,
                request.PrimaryImageIndex,
                cancellationToken
            );

            await ProductVariantPersistence.ApplyAsync(
                _context,
                request.Entity.PrdId,
                request.Variants,
                cancellationToken
            );

            // Nothing is committed unless both the image and the variant steps have succeeded.
            await transaction.CommitAsync(cancellationToken);

            return new CommandResult<ProductMstResponse>(
                true,
                new ProductMstResponse(request.Entity.PrdId),
                "ProductMst created."
            );
        }
        catch
        {
            // CancellationToken.None lets the rollback and file cleanup run even when the request
            // token is already cancelled.
            await transaction.RollbackAsync(CancellationToken.None);

            if (imageResult is not null)
            {
                // Stored files are outside the database transaction, so the rollback cannot undo
                // them and each new path is removed by hand.
                foreach (var imagePath in imageResult.NewImagePaths)
                {
                    await _imageStorage.TryDeleteAsync(imagePath, CancellationToken.None);
                }
            }

            // A bare throw keeps the original exception and stack trace for the caller.
            throw;
        }
    }
}

public sealed class CreateProductMstCommandValidator : AbstractValidator<CreateProductMstCommand>
{
    public CreateProductMstCommandValidator()
    {
        RuleFor(command => command.Entity).NotNull();
        RuleFor(command => command.Images)
            .Must(images => images is null || images.Count <= ProductImagePersistence.MaxImages)
            .WithMessage("A product can have at most 5 images.");
        // With three images the index must be 0, 1 or 2; with null or empty Images it must be
        // null.
        RuleFor(command => command.PrimaryImageIndex)
            .Must((command, index) =>
                command.Images is { Count: > 0 } images
                    ? index is >= 0 && index < images.Count
                    : index is null
            )
            .WithMessage("The primary image index must refer to a selected image.");
        RuleForEach(command => command.Variants).ChildRules(variant =>
        {
            variant.RuleFor(item => item.VarSKU).NotEmpty();
            variant.RuleFor(item => item.VarName).NotEmpty();
            variant.RuleFor(item => item.VarPrice).GreaterThanOrEqualTo(0);
            variant.RuleFor(item => item.VarStockQty).GreaterThanOrEqualTo(0);
            variant.RuleFor(item => item.VarWeight).GreaterThanOrEqualTo(0);
            // Each variant needs at least one option and no attribute repeated within it.
            variant.RuleFor(item => item.Options)
                .NotEmpty()
                .Must(ProductVariantInputValidation.HasDistinctAttributes)
                .WithMessage("A variant must have one option per distinct attribute.");
            variant.RuleForEach(item => item.Options).ChildRules(option =>
            {
                option.RuleFor(item => item.AttributeId).GreaterThan(0);
                option.RuleFor(item => item.OptionValue).NotEmpty();
            });
        });
        // These rules compare variants with one another, so they run on the whole list rather than
        // inside RuleForEach.
        RuleFor(command => command.Variants)
            .Must(ProductVariantInputValidation.HasUniqueCombinations)
            .WithMessage("Variant combinations must be unique.");
        RuleFor(command => command.Variants)
            .Must(ProductVariantInputValidation.HasUniqueSkus)
            .WithMessage("Variant SKUs must be unique.");
    }
}
