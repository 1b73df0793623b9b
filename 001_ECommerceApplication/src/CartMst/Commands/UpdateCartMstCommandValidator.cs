/*
 * Validation rules for the update-cart command, which require a positive id and an entity to
 * write.
 */
using FluentValidation;

namespace ECommerce.Application.CartMst.Commands;

public sealed class UpdateCartMstCommandValidator : AbstractValidator<UpdateCartMstCommand>
{
    public UpdateCartMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        RuleFor(command => command.Entity).NotNull();
    }
}
