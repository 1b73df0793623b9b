/*
 * Exposes attribute master records over HTTP by turning each request into a MediatR query or
 * command and returning whatever the handler produces. The read actions build query records from
 * route and query-string values. The write actions pass the command bound from the request body
 * through unchanged. Only the single-item read inspects the handler result, mapping null to 404,
 * while every other action returns the handler's value as the response body.
 */
using ECommerce.Application.Common;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using ECommerce.Application.AttributeMst.Commands;
using ECommerce.Application.AttributeMst.Queries.AttributeMst;
using ECommerce.Application.AttributeOptionsMst.Queries.AttributeOptionsMst;
using ECommerce.Application.AttributeMst.Response;
using ECommerce.Application.AttributeOptionsMst.Response;

namespace ECommerce.API.Controllers;

/// Only Mediator Send() in controllers. Thin orchestration.
[ApiController]
[Route("api/attribute-mst")]
public sealed class AttributeMstController : ControllerBase
{
    /// <summary>
    /// This is the only dependency, and every action forwards through it, so the controller keeps
    /// no state between requests.
    /// </summary>
    private readonly IMediator _mediator;

    public AttributeMstController(IMediator mediator) => _mediator = mediator;

    /// GetAll — GET /api/attribute-mst
    [HttpGet]
    public Task<IReadOnlyList<AttributeMstResponse>> GetAll(
        CancellationToken token,
        bool includeInactive = false) =>
        _mediator.Send(new GetAttributeMstsQuery(IncludeInactive: includeInactive), token);

    /// GetById — GET /api/attribute-mst/{id}
    [HttpGet("{id:long}")]
    public async Task<ActionResult<AttributeMstResponse>> GetById(long id, CancellationToken token)
    {
        // Because of the {id:long} route constraint, a non-numeric id never reaches this action
        // and the route simply does not match. The token is the request-abort token supplied by
        // the framework.
        AttributeMstResponse? result = await _mediator.Send(
            new GetAttributeMstByIdQuery(id), token);
        // A null from the handler is the only not-found signal: GET /api/attribute-mst/42 with no
        // matching record gives 404 with no body.
        return result is not null ? Ok(result) : NotFound();
    }

    /// GetOptions — GET /api/attribute-mst/{id}/options
    [HttpGet("{id:long}/options")]
    public Task<IReadOnlyList<AttributeOptionsMstResponse>> GetOptions(
        long id,
        CancellationToken token,
        bool includeInactive = false) =>
        _mediator.Send(
            new GetAttributeOptionsByAttributeIdQuery(id, IncludeInactive: includeInactive),
            token);

    /// Create — POST /api/attribute-mst
    [HttpPost]
    public Task<CommandResult<AttributeMstResponse>> Create(
        CreateAttributeMstCommand command,
        CancellationToken token) =>
        _mediator.Send(command, token);

    /// Update — PUT /api/attribute-mst
    [HttpPut]
    public Task<CommandResult<AttributeMstResponse>> Update(
        UpdateAttributeMstCommand command,
        CancellationToken token) =>
        _mediator.Send(command, token);

    /// Delete — DELETE /api/attribute-mst
    [HttpDelete]
    public Task<CommandResult<AttributeMstResponse>> Delete(
        DeleteAttributeMstCommand command,
        CancellationToken token) =>
        _mediator.Send(command, token);
}
