using FluentValidation;

namespace ECommerce.Application.CouponProductMst.Commands;

public sealed class DeleteCouponProductMstCommandValidator : AbstractValidator<DeleteCouponProductMstCommand>
{
    /// <summary>
    /// Only checks non-empty; the handler still expects the "CouponId:PrdId" shape.
    /// </summary>
    public DeleteCouponProductMstCommandValidator() => RuleFor(command => command.Id).NotEmpty();
}
