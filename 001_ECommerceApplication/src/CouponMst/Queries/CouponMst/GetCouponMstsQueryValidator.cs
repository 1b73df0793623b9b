/*
 * Declares no rules, so every list query passes validation.
 */
using FluentValidation;

namespace ECommerce.Application.CouponMst.Queries.CouponMst;

public sealed class GetCouponMstsQueryValidator : AbstractValidator<GetCouponMstsQuery>
{
    public GetCouponMstsQueryValidator()
    {
    }
}
