/*
 * Asks MediatR to delete a coupon order by its string Id, answered with a CommandResult;
 * ModifiedBy is 0 unless the caller sets it.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponOrderMst.Response;
using MediatR;

namespace ECommerce.Application.CouponOrderMst.Commands;

public sealed record DeleteCouponOrderMstCommand(
    string Id,
    long ModifiedBy = 0
) : IRequest<CommandResult<CouponOrderMstResponse>>;
