/*
 * Exposes order-detail records over HTTP by converting each request into a MediatR query or
 * command and returning the handler's result. The mediator is the only state the controller holds.
 * The read actions build their own query objects. Create, update and delete forward the command
 * bound from the request body without changing it.
 */
using ECommerce.Application.Common;
using ECommerce.Application.OrderDetails.Commands;
using ECommerce.Application.OrderDetails.Queries.OrderDetails;
using ECommerce.Application.OrderDetails.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/order-details")]
public sealed class OrderDetailsController : ControllerBase
{
    private readonly IMediator _mediator;
    /// <summary>
    /// The mediator comes from dependency injection, so MediatR must be registered or the
    /// controller cannot be built.
    /// </summary>
    public OrderDetailsController(IMediator mediator) => _mediator = mediator;

    [HttpGet] public Task<IReadOnlyList<OrderDetailsResponse>> GetAll(CancellationToken token) =>
        _mediator.Send(new GetOrderDetailsQuery(), token);

    [HttpGet("{id:long}")] public async Task<ActionResult<OrderDetailsResponse>> GetById(long id, CancellationToken token)
    {
        var result = await _mediator.Send(new GetOrderDetailsByIdQuery(id), token);
        // A null handler result becomes 404; any other result is sent with 200.
        return result is null ? NotFound() : Ok(result);
    }

    [HttpPost] public Task<CommandResult<OrderDetailsResponse>> Create(CreateOrderDetailsCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    [HttpPut] public Task<CommandResult<OrderDetailsResponse>> Update(UpdateOrderDetailsCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    [HttpDelete] public Task<CommandResult<OrderDetailsResponse>> Delete(DeleteOrderDetailsCommand command, CancellationToken token) =>
        _mediator.Send(command, token);
}
