/*
 * Validation rules for the create-cart command, which require the entity it carries.
 */
using FluentValidation;

namespace ECommerce.Application.CartMst.Commands;

public sealed class CreateCartMstCommandValidator : AbstractValidator<CreateCartMstCommand>
{
    public CreateCartMstCommandValidator()
    {
        RuleFor(command => command.Entity).NotNull();
    }
}
