/*
 * Rejects a create command with a null Entity; no field of the entity is checked.
 */
using FluentValidation;

namespace ECommerce.Application.CouponMst.Commands;

public sealed class CreateCouponMstCommandValidator : AbstractValidator<CreateCouponMstCommand>
{
    public CreateCouponMstCommandValidator()
    {
        RuleFor(command => command.Entity).NotNull();
    }
}
