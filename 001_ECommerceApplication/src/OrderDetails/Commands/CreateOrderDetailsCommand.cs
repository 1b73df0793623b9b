using MediatR;
using ECommerce.Application.Common;
using ECommerce.Application.OrderDetails.Response;

namespace ECommerce.Application.OrderDetails.Commands;

/// <summary>
/// To add information to the OrderDetails table.
/// </summary>
public sealed record CreateOrderDetailsCommand(ECommerce.Domain.Entities.OrderDetails Entity) : IRequest<CommandResult<OrderDetailsResponse>>;
