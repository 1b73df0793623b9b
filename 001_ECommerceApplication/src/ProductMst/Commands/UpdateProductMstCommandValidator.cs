/*
 * Validates a product update command. It checks the product id, the entity, the image count and
 * the primary-image index, and each variant with its options. It then checks that SKUs and option
 * combinations are unique across the whole variant list, using the ProductVariantInputValidation
 * helpers.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ProductMst.Commands;

public sealed class UpdateProductMstCommandValidator : AbstractValidator<UpdateProductMstCommand>
{
    public UpdateProductMstCommandValidator()
    {
        RuleFor(command => command.Id)
            .GreaterThan(0);

        RuleFor(command => command.Entity)
            .NotNull();

        // A null image list passes. Otherwise the count may not exceed
        // ProductImagePersistence.MaxImages.
        RuleFor(command => command.Images)
            .Must(images => images is null || images.Count <= ProductImagePersistence.MaxImages)
            .WithMessage("A product can have at most 5 images.");

        // Because && binds tighter than ||, a missing index always passes. A present index needs a
        // non-empty image list and 0 <= index < count. For example, with 3 images, indexes 0 to 2
        // pass and 3 fails. Any index fails when there are no images.
        RuleFor(command => command.PrimaryImageIndex)
            .Must((command, index) => command.Images is not null &&
                                      command.Images.Count > 0 &&
                                      index.HasValue &&
                                      index.Value >= 0 &&
                                      index.Value < command.Images.Count ||
                                      !index.HasValue)
            .WithMessage("The primary image index must refer to a selected image.");

        RuleForEach(command => command.Variants)
            .ChildRules(variant =>
            {
                variant.RuleFor(item => item.VarSKU).NotEmpty();
                variant.RuleFor(item => item.VarName).NotEmpty();
                variant.RuleFor(item => item.VarPrice).GreaterThanOrEqualTo(0);
                variant.RuleFor(item => item.VarStockQty).GreaterThanOrEqualTo(0);
                variant.RuleFor(item => item.VarWeight).GreaterThanOrEqualTo(0);
                // Each variant needs at least one option, and no attribute may appear twice.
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

        // Unlike the per-variant rules above, this check compares variants against each other.
        RuleFor(command => command.Variants)
            .Must(ProductVariantInputValidation.HasUniqueCombinations)
            .WithMessage("Variant combinations must be unique.");

        RuleFor(command => command.Variants)
            .Must(ProductVariantInputValidation.HasUniqueSkus)
            .WithMessage("Variant SKUs must be unique.");
    }
}
