/*
 * MediatR request to delete a CouponProductMst by string Id, with ModifiedBy defaulting to 0 when
 * omitted.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponProductMst.Response;
using MediatR;

namespace ECommerce.Application.CouponProductMst.Commands;

public sealed record DeleteCouponProductMstCommand(string Id, long ModifiedBy = 0)
    : IRequest<CommandResult<CouponProductMstResponse>>;
