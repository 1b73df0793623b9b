using MediatR;
using ECommerce.Application.Common;
using ECommerce.Application.OrderDetails.Response;

namespace ECommerce.Application.OrderDetails.Commands;

/// <summary>
/// To update the details of information in the OrderDetails table.
/// </summary>
public sealed record UpdateOrderDetailsCommand(long Id, ECommerce.Domain.Entities.OrderDetails Entity) : IRequest<CommandResult<OrderDetailsResponse>>;
