/*
 * Store endpoints that, unlike the other controllers here, turn CommandResult outcomes into HTTP
 * status codes. Update and delete take the store id twice, once in the route and once in the body,
 * and reject the request when the two differ before anything is sent to MediatR.
 */
using ECommerce.Application.Common;
using ECommerce.Application.StoreMst.Commands;
using ECommerce.Application.StoreMst.Queries;
using ECommerce.Application.StoreMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/store-mst")]
public sealed class StoreMstController : ControllerBase
{
    private readonly IMediator _mediator;

    public StoreMstController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public Task<IReadOnlyList<StoreMstResponse>> GetAll(CancellationToken cancellationToken) =>
        _mediator.Send(new GetStoreMstsQuery(), cancellationToken);

    [HttpGet("{storeId:long}")]
    public async Task<ActionResult<StoreMstResponse>> GetById(long storeId, CancellationToken cancellationToken)
    {
        var result = await _mediator.Send(new GetStoreMstByIdQuery(storeId), cancellationToken);
        return result is null ? NotFound() : Ok(result);
    }

    [HttpPost]
    public async Task<ActionResult<CommandResult<StoreMstResponse>>> Create(CreateStoreMstCommand command, CancellationToken cancellationToken)
    {
        var result = await _mediator.Send(command, cancellationToken);
        // A failed create returns 400 with the CommandResult as the body, so the caller still sees
        // its message.
        if (!result.Success) return BadRequest(result);

        // On success, the new StoreId from AffectedIdentifier builds a Location header that points
        // at GetById, such as /api/store-mst/12 for id 12. The null-forgiving operator takes that
        // identifier as set whenever Success is true.
        return CreatedAtAction(nameof(GetById), new { storeId = result.AffectedIdentifier!.StoreId }, result);
    }

    [HttpPut("{storeId:long}")]
    public async Task<ActionResult<CommandResult<StoreMstResponse>>> Update(
        long storeId,
        UpdateStoreMstCommand command,
        CancellationToken cancellationToken)
    {
        if (storeId != command.StoreId)
            return BadRequest("The route store ID must match the request body.");

        var result = await _mediator.Send(command, cancellationToken);
        if (result.Success) return Ok(result);

        // Failures are split by their message text. One ending exactly in "was not found." (an
        // ordinal, case-sensitive match) becomes 404, and any other becomes 400.
        return result.Message.EndsWith("was not found.", StringComparison.Ordinal)
            ? NotFound(result)
            : BadRequest(result);
    }

    [HttpDelete("{storeId:long}")]
    public async Task<ActionResult<CommandResult<StoreMstResponse>>> Delete(
        long storeId,
        DeleteStoreMstCommand command,
        CancellationToken cancellationToken)
    {
        if (storeId != command.StoreId)
            return BadRequest("The route store ID must match the request body.");

        var result = await _mediator.Send(command, cancellationToken);
        // Every failed delete is reported as 404, whatever its message says.
        return result.Success ? Ok(result) : NotFound(result);
    }
}
