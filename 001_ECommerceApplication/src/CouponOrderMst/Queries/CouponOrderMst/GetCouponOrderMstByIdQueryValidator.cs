/*
 * Rejects a by-id query unless Id is two positive whole numbers separated by ':', so "5:12" passes
 * while null, "0:12", "-5:12" or "5:12:3" fail.
 */
using FluentValidation;

namespace ECommerce.Application.CouponOrderMst.Queries.CouponOrderMst;

public sealed class GetCouponOrderMstByIdQueryValidator : AbstractValidator<GetCouponOrderMstByIdQuery>
{
    public GetCouponOrderMstByIdQueryValidator() =>
        RuleFor(command => command.Id)
            .Must(v =>
            {
                if (v is null) return false;
                var parts = v.Split(':');
                return parts.Length == 2
                    && long.TryParse(parts[0], out var couponId) && couponId > 0
                    && long.TryParse(parts[1], out var orderId) && orderId > 0;
            })
            .WithMessage("Id must contain two positive long identifiers separated by ':'.");
}
