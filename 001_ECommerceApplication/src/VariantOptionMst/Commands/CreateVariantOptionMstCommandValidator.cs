/*
 * Rejects a create command whose Entity is null; no field of the entity is checked.
 */
using FluentValidation;

namespace ECommerce.Application.VariantOptionMst.Commands;

public sealed class CreateVariantOptionMstCommandValidator : AbstractValidator<CreateVariantOptionMstCommand>
{
    public CreateVariantOptionMstCommandValidator()
    {
        RuleFor(command => command.Entity)
            .NotNull();
    }
}
