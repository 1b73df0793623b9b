/*
 * MediatR query for one coupon-category record by its string id; the nullable response type leaves
 * room for a not-found result.
 */
using ECommerce.Application.CouponCategoryMst.Response;
using MediatR;

namespace ECommerce.Application.CouponCategoryMst.Queries.CouponCategoryMst;
public sealed record GetCouponCategoryMstByIdQuery(string Id) 
    : IRequest<CouponCategoryMstResponse?>;
