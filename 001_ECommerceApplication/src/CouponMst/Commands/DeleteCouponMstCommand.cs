/*
 * MediatR command that deletes a coupon by its numeric id, and sets ModifiedBy to 0 when the
 * caller passes none.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponMst.Response;
using MediatR;

namespace ECommerce.Application.CouponMst.Commands;
public sealed record DeleteCouponMstCommand(long Id, long ModifiedBy = 0)
    : IRequest<CommandResult<CouponMstResponse>>;
