/*
 * Validation rules for the delete-cart command, which require a positive id.
 */
using FluentValidation;

namespace ECommerce.Application.CartMst.Commands;

public sealed class DeleteCartMstCommandValidator : AbstractValidator<DeleteCartMstCommand>
{
    public DeleteCartMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
    }
}
