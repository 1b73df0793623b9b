/*
 * Rejects a create command whose Entity is null; no rule here checks the entity's own fields.
 */
using FluentValidation;

namespace ECommerce.Application.ProductAttributeMst.Commands;

public sealed class CreateProductAttributeMstCommandValidator : AbstractValidator<CreateProductAttributeMstCommand>
{
    public CreateProductAttributeMstCommandValidator() =>
        _ = RuleFor(command => command.Entity).NotNull();
}
