/*
 * MediatR command that updates a coupon. The id to update is passed separately from the full
 * domain entity, and the reply is a CommandResult wrapping the coupon response.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponMst.Response;
using CouponMstEntity = ECommerce.Domain.Entities.CouponMst;
using MediatR;

namespace ECommerce.Application.CouponMst.Commands;
public sealed record UpdateCouponMstCommand(long Id, CouponMstEntity Entity)
    : IRequest<CommandResult<CouponMstResponse>>;
