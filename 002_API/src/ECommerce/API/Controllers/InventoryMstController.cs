/*
 * Handles inventory records under api/inventory-mst, forwarding each request to MediatR so that
 * the controller itself holds no data logic.
 */
using ECommerce.Application.Common;
using ECommerce.Application.InventoryMst.Commands;
using ECommerce.Application.InventoryMst.Queries.InventoryMst;
using ECommerce.Application.InventoryMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;
namespace ECommerce.API.Controllers;
[ApiController]
[Route("api/inventory-mst")]
public sealed class InventoryMstController : ControllerBase
{
    private readonly IMediator mediator;
    public InventoryMstController(IMediator mediator) => this.mediator = mediator;

    [HttpGet]
    public Task<IReadOnlyList<InventoryMstResponse>> GetAll(CancellationToken token) =>
        mediator.Send(new GetInventoryMstsQuery(), token);

    /// <summary>
    /// Because of the long constraint, a path such as api/inventory-mst/abc matches no action here
    /// and returns 404 without reaching the mediator.
    /// </summary>
    [HttpGet("{id:long}")]
    public async Task<ActionResult<InventoryMstResponse>> GetById(long id, CancellationToken token)
    {
        var result = await mediator.Send(new GetInventoryMstByIdQuery(id), token);
        return result is null ? NotFound() : Ok(result);
    }

    /// <summary>
    /// Create returns the CommandResult object as the response body with a 200 status; callers must
    /// inspect that body to learn the handler's outcome.
    /// </summary>
    [HttpPost]
    public Task<CommandResult<InventoryMstResponse>> Create(CreateInventoryMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);

    [HttpPut]
    public Task<CommandResult<InventoryMstResponse>> Update(UpdateInventoryMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);

    [HttpDelete]
    public Task<CommandResult<InventoryMstResponse>> Delete(DeleteInventoryMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);
}
