/*
 * Defines no rules, so every list query passes validation.
 */
using FluentValidation;

namespace ECommerce.Application.CouponOrderMst.Queries.CouponOrderMst;

public sealed class GetCouponOrderMstsQueryValidator : AbstractValidator<GetCouponOrderMstsQuery>
{
    public GetCouponOrderMstsQueryValidator()
    {
    }
}
