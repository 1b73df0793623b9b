/*
 * Maps attribute option master endpoints onto MediatR requests and has no list endpoint of its
 * own, since the options of one attribute are read through the options route of the attribute
 * controller. Writes send the body-bound command unchanged and return the handler's CommandResult
 * as the body.
 */
using ECommerce.Application.Common;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using ECommerce.Application.AttributeOptionsMst.Commands;
using ECommerce.Application.AttributeOptionsMst.Queries.AttributeOptionsMst;
using ECommerce.Application.AttributeOptionsMst.Response;

namespace ECommerce.API.Controllers;

/// Only Mediator Send() in controllers. Thin orchestration.
[ApiController]
[Route("api/attribute-options-mst")]
public sealed class AttributeOptionsMstController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// Injected by the framework, and the mediator dispatches each request object to the handler
    /// registered for its type.
    /// </summary>
    public AttributeOptionsMstController(IMediator mediator) => _mediator = mediator;

    /// GetById — GET /api/attribute-options-mst/{id}
    [HttpGet("{id:long}")]
    public async Task<ActionResult<AttributeOptionsMstResponse>> GetById(long id, CancellationToken token)
    {
        AttributeOptionsMstResponse? result = await _mediator.Send(
            new GetAttributeOptionsMstByIdQuery(id), token);
        // Null maps to 404 and anything else to 200 with the option. The id comes only from the
        // route, never from a body.
        return result is not null ? Ok(result) : NotFound();
    }

    /// Create — POST /api/attribute-options-mst
    [HttpPost]
    public Task<CommandResult<AttributeOptionsMstResponse>> Create(
        CreateAttributeOptionsMstCommand command,
        CancellationToken token) =>
        _mediator.Send(command, token);

    /// Update — PUT /api/attribute-options-mst
    [HttpPut]
    public Task<CommandResult<AttributeOptionsMstResponse>> Update(
        UpdateAttributeOptionsMstCommand command,
        CancellationToken token) =>
        _mediator.Send(command, token);

    /// Delete — DELETE /api/attribute-options-mst
    [HttpDelete]
    public Task<CommandResult<AttributeOptionsMstResponse>> Delete(
        DeleteAttributeOptionsMstCommand command,
        CancellationToken token) =>
        _mediator.Send(command, token);
}
