/*
 * MediatR commands to create, update and delete order status records, each answered with a
 * CommandResult wrapping an OrderStatusMstResponse.
 */
using MediatR;
using ECommerce.Domain.Entities;
using ECommerce.Application.Common;
using ECommerce.Application.OrderStatusMst.Response;

namespace ECommerce.Application.OrderStatusMst.Commands
{
    public sealed record CreateOrderStatusMstCommand(
        ECommerce.Domain.Entities.OrderStatusMst Entity) : IRequest<CommandResult<OrderStatusMstResponse>>;

    /// <summary>
    /// Id is passed apart from the entity, so the record to change is named separately from its new
    /// values.
    /// </summary>
    public sealed record UpdateOrderStatusMstCommand(
        long Id,
        ECommerce.Domain.Entities.OrderStatusMst Entity) : IRequest<CommandResult<OrderStatusMstResponse>>;

    /// <summary>
    /// ModifiedBy defaults to 0 when the caller gives none.
    /// </summary>
    public sealed record DeleteOrderStatusMstCommand(
        long Id,
        long ModifiedBy = 0) : IRequest<CommandResult<OrderStatusMstResponse>>;
}
