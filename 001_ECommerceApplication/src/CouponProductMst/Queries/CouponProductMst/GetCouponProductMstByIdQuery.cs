/*
 * MediatR query for one CouponProductMst by string Id, returning the response without a
 * CommandResult wrapper.
 */
using ECommerce.Application.CouponProductMst.Response;
using MediatR;

namespace ECommerce.Application.CouponProductMst.Queries.CouponProductMst;

public sealed record GetCouponProductMstByIdQuery(string Id) : IRequest<CouponProductMstResponse>;
