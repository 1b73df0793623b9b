/*
 * Maps the order-status master endpoints onto MediatR requests. Each action sends exactly one
 * query or command and returns the handler's answer. The only special handling is that a missing
 * single record becomes 404. Routes share the controller-level prefix, and the PUT and DELETE
 * routes carry no id segment.
 */
using ECommerce.Application.Common;
using ECommerce.Application.OrderStatusMst.Commands;
using ECommerce.Application.OrderStatusMst.Queries.OrderStatusMst;
using ECommerce.Application.OrderStatusMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/order-status-mst")]
public sealed class OrderStatusMstController : ControllerBase
{
    private readonly IMediator _mediator;
    public OrderStatusMstController(IMediator mediator) => _mediator = mediator;

    /// <summary>
    /// An empty store yields an empty JSON array with status 200, not 404.
    /// </summary>
    [HttpGet] public Task<IReadOnlyList<OrderStatusMstResponse>> GetAll(CancellationToken token) =>
        _mediator.Send(new GetOrderStatusMstsQuery(), token);

    [HttpGet("{id:long}")] public async Task<ActionResult<OrderStatusMstResponse>> GetById(long id, CancellationToken token)
    {
        var result = await _mediator.Send(new GetOrderStatusMstByIdQuery(id), token);
        return result is null ? NotFound() : Ok(result);
    }

    [HttpPost] public Task<CommandResult<OrderStatusMstResponse>> Create(CreateOrderStatusMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    [HttpPut] public Task<CommandResult<OrderStatusMstResponse>> Update(UpdateOrderStatusMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    /// <summary>
    /// DELETE also binds its command from the body, so clients must send a JSON body rather than an
    /// id in the URL.
    /// </summary>
    [HttpDelete] public Task<CommandResult<OrderStatusMstResponse>> Delete(DeleteOrderStatusMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);
}
