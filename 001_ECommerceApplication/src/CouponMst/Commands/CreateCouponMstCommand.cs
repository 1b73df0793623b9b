/*
 * MediatR command that carries a whole domain coupon entity to be created, and expects a
 * CommandResult wrapping the coupon response.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponMst.Response;
using CouponMstEntity = ECommerce.Domain.Entities.CouponMst;
using MediatR;

namespace ECommerce.Application.CouponMst.Commands;
public sealed record CreateCouponMstCommand(CouponMstEntity Entity)
    : IRequest<CommandResult<CouponMstResponse>>;
