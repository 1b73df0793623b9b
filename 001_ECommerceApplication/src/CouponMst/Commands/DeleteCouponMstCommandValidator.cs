/*
 * Accepts a delete command only when Id is greater than zero, so 0 and negative ids fail.
 */
using FluentValidation;

namespace ECommerce.Application.CouponMst.Commands;

public sealed class DeleteCouponMstCommandValidator : AbstractValidator<DeleteCouponMstCommand>
{
    public DeleteCouponMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0L);
    }
}
