using FluentValidation;

namespace ECommerce.Application.CouponProductMst.Commands;

public sealed class UpdateCouponProductMstCommandValidator : AbstractValidator<UpdateCouponProductMstCommand>
{
    public UpdateCouponProductMstCommandValidator()
    {
        // Two numbers joined by ':', so the handler's parse of the key cannot fail.
        RuleFor(command => command.Id).NotEmpty().Matches("^[0-9]{1,18}:[0-9]{1,18}$");
        RuleFor(command => command.Entity).NotNull();
    }
}
