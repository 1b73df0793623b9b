using MediatR;
using ECommerce.Application.Common;
using ECommerce.Application.OrderDetails.Response;

namespace ECommerce.Application.OrderDetails.Commands;

/// <summary>
/// To delete information from the OrderDetails table.
/// </summary>
public sealed record DeleteOrderDetailsCommand(long Id, long ModifiedBy=0) : IRequest<CommandResult<OrderDetailsResponse>>;
