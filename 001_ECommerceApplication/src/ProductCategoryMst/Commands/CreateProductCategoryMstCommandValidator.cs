/*
 * Validates a create command by requiring its Entity to be non-null; no other field is checked.
 */
using FluentValidation;

namespace ECommerce.Application.ProductCategoryMst.Commands
{
    public sealed class CreateProductCategoryMstCommandValidator : AbstractValidator<CreateProductCategoryMstCommand>
    {
        public CreateProductCategoryMstCommandValidator() =>
            RuleFor(command => command.Entity).NotNull();
    }
}
