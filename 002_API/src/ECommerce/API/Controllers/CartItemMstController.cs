/*
 * Serves cart item master records through MediatR. It builds queries for the list and by-id reads
 * and forwards body-bound commands for create, update and delete. No filtering, paging or cart
 * scoping happens here, and whatever the list handler returns is sent back in full.
 */
using ECommerce.Application.Common;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using ECommerce.Application.CartItemMst.Commands;
using ECommerce.Application.CartItemMst.Queries.CartItemMst;
using ECommerce.Application.CartItemMst.Response;

namespace ECommerce.API.Controllers;

/// Only Mediator Send() in controllers. Thin orchestration.
[ApiController]
[Route("api/cart-item-mst")]
public sealed class CartItemMstController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// [ApiController] binds the complex command parameters from the JSON body, DELETE included,
    /// and rejects an invalid model with 400 before the action runs.
    /// </summary>
    public CartItemMstController(IMediator mediator) => _mediator = mediator;

    /// GetAll — GET /api/cart-item-mst
    [HttpGet]
    public Task<IReadOnlyList<CartItemMstResponse>> GetAll(CancellationToken token) =>
        _mediator.Send(new GetCartItemMstsQuery(), token);

    /// GetById — GET /api/cart-item-mst/{id}
    [HttpGet("{id:long}")]
    public async Task<ActionResult<CartItemMstResponse>> GetById(long id, CancellationToken token)
    {
        CartItemMstResponse? result = await _mediator.Send(new GetCartItemMstByIdQuery(id), token);
        // This is the only action in the class that maps a missing result to 404, and a found item
        // comes back with 200.
        return result is not null ? Ok(result) : NotFound();
    }

    /// Create — POST /api/cart-item-mst
    [HttpPost]
    public Task<CommandResult<CartItemMstResponse>> Create(CreateCartItemMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    /// Update — PUT /api/cart-item-mst
    [HttpPut]
    public Task<CommandResult<CartItemMstResponse>> Update(UpdateCartItemMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    /// Delete — DELETE /api/cart-item-mst
    [HttpDelete]
    public Task<CommandResult<CartItemMstResponse>> Delete(DeleteCartItemMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);
}
