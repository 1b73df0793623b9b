/*
 * Request to update an order, carrying the target id apart from the replacement entity.
 */
using ECommerce.Application.OrderMst.Response;
using ECommerce.Application.Common;
using MediatR;

namespace ECommerce.Application.OrderMst.Commands;

public sealed record UpdateOrderMstCommand(long Id, ECommerce.Domain.Entities.OrderMst Entity) : IRequest<CommandResult<OrderMstResponse>>;
