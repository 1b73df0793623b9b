/*
 * MediatR request that carries a new coupon order entity to create and is answered with a
 * CommandResult wrapping the response.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponOrderMst.Response;
using ECommerce.Domain.Entities;
using MediatR;

namespace ECommerce.Application.CouponOrderMst.Commands
{
    /// <summary>
    /// The entity type is fully qualified because the enclosing CouponOrderMst namespace would
    /// otherwise hide it.
    /// </summary>
    public sealed record CreateCouponOrderMstCommand(Domain.Entities.CouponOrderMst Entity) : IRequest<CommandResult<CouponOrderMstResponse>>;
}
