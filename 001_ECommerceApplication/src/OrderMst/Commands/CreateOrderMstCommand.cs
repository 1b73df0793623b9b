/*
 * MediatR request that carries a whole order entity to be added, answered with a CommandResult.
 */
using ECommerce.Application.OrderMst.Response;
using ECommerce.Application.Common;
using MediatR;

namespace ECommerce.Application.OrderMst.Commands;

public sealed record CreateOrderMstCommand(ECommerce.Domain.Entities.OrderMst Entity) : IRequest<CommandResult<OrderMstResponse>>;
