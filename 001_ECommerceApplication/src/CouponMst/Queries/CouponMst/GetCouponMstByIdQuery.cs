/*
 * Carries one coupon id through MediatR, answered with a single CouponMstResponse.
 */
using ECommerce.Application.CouponMst.Response;
using MediatR;

namespace ECommerce.Application.CouponMst.Queries.CouponMst;

public sealed record GetCouponMstByIdQuery(long CouponId) : IRequest<CouponMstResponse>;
