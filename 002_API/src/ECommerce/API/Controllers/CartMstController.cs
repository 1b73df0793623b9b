/*
 * Exposes cart master records through MediatR in the same shape as the other master controllers:
 * list and by-id queries, plus create, update and delete commands taken from the request body.
 * Only the by-id read checks its result.
 */
using ECommerce.Application.Common;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using ECommerce.Application.CartMst.Commands;
using ECommerce.Application.CartMst.Queries.CartMst;
using ECommerce.Application.CartMst.Response;

namespace ECommerce.API.Controllers;

/// Only Mediator Send() in controllers. Thin orchestration.
[ApiController]
[Route("api/cart-mst")]
public sealed class CartMstController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Each action's CancellationToken is bound to the request-abort token and handed to Send, so a
    /// disconnected client can cancel the handler.
    /// </summary>
    public CartMstController(IMediator mediator) => _mediator = mediator;

    /// GetAll — GET /api/cart-mst
    [HttpGet]
    public Task<IReadOnlyList<CartMstResponse>> GetAll(CancellationToken token) =>
        _mediator.Send(new GetCartMstsQuery(), token);

    /// GetById — GET /api/cart-mst/{id}
    [HttpGet("{id:long}")]
    public async Task<ActionResult<CartMstResponse>> GetById(long id, CancellationToken token)
    {
        // The {id:long} constraint rejects non-numeric ids during routing, so id is always a
        // parsed 64-bit value here.
        CartMstResponse? result = await _mediator.Send(new GetCartMstByIdQuery(id), token);
        // A null handler result becomes 404, and any other result becomes 200 with the cart.
        return result is not null ? Ok(result) : NotFound();
    }

    /// Create — POST /api/cart-mst
    [HttpPost]
    public Task<CommandResult<CartMstResponse>> Create(CreateCartMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    /// Update — PUT /api/cart-mst
    [HttpPut]
    public Task<CommandResult<CartMstResponse>> Update(UpdateCartMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    /// Delete — DELETE /api/cart-mst
    [HttpDelete]
    public Task<CommandResult<CartMstResponse>> Delete(DeleteCartMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);
}
