/*
 * Requires an Id greater than zero and a non-null Entity; none of the entity's fields are
 * validated.
 */
using FluentValidation;

namespace ECommerce.Application.CouponMst.Commands;

public sealed class UpdateCouponMstCommandValidator : AbstractValidator<UpdateCouponMstCommand>
{
    public UpdateCouponMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0L);
        RuleFor(command => command.Entity).NotNull();
    }
}
