using FluentValidation;

namespace ECommerce.Application.CouponProductMst.Commands;

public sealed class DeleteCouponProductMstCommandValidator : AbstractValidator<DeleteCouponProductMstCommand>
{
    /// <summary>
    /// Checks the "CouponId:PrdId" shape that the handler parses.
    /// </summary>
    public DeleteCouponProductMstCommandValidator() => RuleFor(command => command.Id).NotEmpty().Matches("^[0-9]{1,18}:[0-9]{1,18}$");
}
