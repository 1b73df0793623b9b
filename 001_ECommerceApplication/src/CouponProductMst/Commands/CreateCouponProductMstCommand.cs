/*
 * MediatR request carrying a complete CouponProductMst domain entity to create, answered with a
 * CommandResult wrapping CouponProductMstResponse.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponProductMst.Response;
using ECommerce.Domain.Entities;
using MediatR;

namespace ECommerce.Application.CouponProductMst.Commands;

public sealed record CreateCouponProductMstCommand(
    Domain.Entities.CouponProductMst Entity
) : IRequest<CommandResult<CouponProductMstResponse>>;
