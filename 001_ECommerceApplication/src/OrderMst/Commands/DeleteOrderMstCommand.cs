/*
 * Request to deactivate an order by id; ModifiedBy is 0 when the caller omits it.
 */
using ECommerce.Application.OrderMst.Response;
using ECommerce.Application.Common;
using MediatR;

namespace ECommerce.Application.OrderMst.Commands;

public sealed record DeleteOrderMstCommand(long Id, long ModifiedBy = 0) : IRequest<CommandResult<OrderMstResponse>>;
