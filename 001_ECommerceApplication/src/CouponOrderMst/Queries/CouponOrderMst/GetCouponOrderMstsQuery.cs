/*
 * Request record, with no parameters, for the list of active coupon-order responses.
 */
using ECommerce.Application.CouponOrderMst.Response;
using MediatR;

namespace ECommerce.Application.CouponOrderMst.Queries.CouponOrderMst;

public sealed record GetCouponOrderMstsQuery : IRequest<IReadOnlyList<CouponOrderMstResponse>>;
