/*
 * MediatR request to update the coupon product record named by Id with the given entity, answered
 * with a CommandResult.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponProductMst.Response;
using ECommerce.Domain.Entities;
using MediatR;

namespace ECommerce.Application.CouponProductMst.Commands
{
    public sealed record UpdateCouponProductMstCommand(string Id, Domain.Entities.CouponProductMst Entity) : IRequest<CommandResult<CouponProductMstResponse>>;
}
