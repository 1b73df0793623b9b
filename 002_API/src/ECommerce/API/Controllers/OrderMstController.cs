/*
 * Serves order master records as a thin HTTP layer over MediatR. Every route sends one request
 * object through the injected mediator and relays what comes back. Reads construct their queries
 * from the route. Writes pass the body-bound command straight through, so validation and
 * persistence rest with the handlers.
 */
using ECommerce.Application.Common;
using ECommerce.Application.OrderMst.Commands;
using ECommerce.Application.OrderMst.Queries.OrderMst;
using ECommerce.Application.OrderMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/order-mst")]
public sealed class OrderMstController : ControllerBase
{
    private readonly IMediator _mediator;
    public OrderMstController(IMediator mediator) => _mediator = mediator;

    [HttpGet] public Task<IReadOnlyList<OrderMstResponse>> GetAll(CancellationToken token) =>
        _mediator.Send(new GetOrderMstsQuery(), token);

    /// <summary>
    /// The long route constraint means a segment such as "abc" does not match this action at all,
    /// so the handler is never called for it.
    /// </summary>
    [HttpGet("{id:long}")] public async Task<ActionResult<OrderMstResponse>> GetById(long id, CancellationToken token)
    {
        var result = await _mediator.Send(new GetOrderMstByIdQuery(id), token);
        return result is null ? NotFound() : Ok(result);
    }

    [HttpPost] public Task<CommandResult<OrderMstResponse>> Create(CreateOrderMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    /// <summary>
    /// With ApiController, the command is read from the JSON body, so the record's key must travel
    /// inside the body because this route carries no id.
    /// </summary>
    [HttpPut] public Task<CommandResult<OrderMstResponse>> Update(UpdateOrderMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    [HttpDelete] public Task<CommandResult<OrderMstResponse>> Delete(DeleteOrderMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);
}
