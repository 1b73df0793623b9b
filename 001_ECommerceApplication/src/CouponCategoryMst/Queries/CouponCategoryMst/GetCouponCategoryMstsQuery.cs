/*
 * Asks for all active coupon-category links. The validator has no rules, so every instance passes.
 */
using ECommerce.Application.CouponCategoryMst.Response;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.CouponCategoryMst.Queries.CouponCategoryMst;

public sealed record GetCouponCategoryMstsQuery : IRequest<IReadOnlyList<CouponCategoryMstResponse>>;

public sealed class GetCouponCategoryMstsQueryValidator : AbstractValidator<GetCouponCategoryMstsQuery>
{
}
