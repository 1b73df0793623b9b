/*
 * Asks MediatR to update a coupon order, passing a string Id alongside a full domain
 * CouponOrderMst entity; the answer is a CommandResult wrapping CouponOrderMstResponse.
 */
using ECommerce.Domain.Entities;
using ECommerce.Application.Common;
using ECommerce.Application.CouponOrderMst.Response;
using MediatR;

namespace ECommerce.Application.CouponOrderMst.Commands;

public sealed record UpdateCouponOrderMstCommand(
    string Id,
    ECommerce.Domain.Entities.CouponOrderMst Entity
) : IRequest<CommandResult<CouponOrderMstResponse>>;
