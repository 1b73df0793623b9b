using FluentValidation;

namespace ECommerce.Application.CouponProductMst.Commands;

public sealed class UpdateCouponProductMstCommandValidator : AbstractValidator<UpdateCouponProductMstCommand>
{
    public UpdateCouponProductMstCommandValidator()
    {
        // Shape and numeric content of the key are checked later by the handler, not here.
        RuleFor(command => command.Id).NotEmpty();
        RuleFor(command => command.Entity).NotNull();
    }
}
