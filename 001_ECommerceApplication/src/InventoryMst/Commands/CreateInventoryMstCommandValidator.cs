/*
 * Rejects a create command whose Entity is null; the entity's own fields are not checked.
 */
using FluentValidation;

namespace ECommerce.Application.InventoryMst.Commands;

public sealed class CreateInventoryMstCommandValidator : AbstractValidator<CreateInventoryMstCommand>
{
    public CreateInventoryMstCommandValidator()
    {
        RuleFor(command => command.Entity).NotNull();
    }
}
