/*
 * Requires a positive Id on delete commands, so an Id of 0 or -3 fails validation.
 */
using FluentValidation;

namespace ECommerce.Application.InventoryMst.Commands;

public sealed class DeleteInventoryMstCommandValidator : AbstractValidator<DeleteInventoryMstCommand>
{
    public DeleteInventoryMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
    }
}
