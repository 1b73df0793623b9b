/*
 * MediatR query that fetches one coupon order by its string Id; the result may be null.
 */
using ECommerce.Application.CouponOrderMst.Response;
using MediatR;

namespace ECommerce.Application.CouponOrderMst.Queries.CouponOrderMst
{
    public sealed record GetCouponOrderMstByIdQuery(string Id) : IRequest<CouponOrderMstResponse?>;
}
