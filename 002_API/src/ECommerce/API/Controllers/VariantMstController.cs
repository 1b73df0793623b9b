/*
 * Routes variant requests under api/variant-mst through MediatR, using the mediator captured by
 * the primary constructor. The list and command actions return the handler's task directly, so
 * ASP.NET Core serializes its value with status 200 whatever the CommandResult holds. Only GetById
 * chooses a status, returning 404 on null.
 */
using ECommerce.Application.VariantMst.Commands;
using ECommerce.Application.VariantMst.Queries.VariantMst;
using ECommerce.Application.VariantMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/variant-mst")]
public sealed class VariantMstController(IMediator mediator) : ControllerBase
{
    [HttpGet]
    public Task<IReadOnlyList<VariantMstResponse>> GetAll(
        CancellationToken token)
        => mediator.Send(new GetVariantMstsQuery(), token);

    [HttpGet("{id:long}")]
    public async Task<ActionResult<VariantMstResponse>> GetById(long id, CancellationToken token)
    {
        var result = await mediator.Send(new GetVariantMstByIdQuery(id), token);
        return result is null ? NotFound() : Ok(result);
    }

    [HttpPost]
    public Task<ECommerce.Application.Common.CommandResult<VariantMstResponse>> Create(
        CreateVariantMstCommand command,
        CancellationToken token)
        => mediator.Send(command, token);

    /// <summary>
    /// Update and Delete have no route id, so the target record is identified only by the command
    /// in the body.
    /// </summary>
    [HttpPut]
    public Task<ECommerce.Application.Common.CommandResult<VariantMstResponse>> Update(
        UpdateVariantMstCommand command,
        CancellationToken token)
        => mediator.Send(command, token);

    [HttpDelete]
    public Task<ECommerce.Application.Common.CommandResult<VariantMstResponse>> Delete(
        DeleteVariantMstCommand command,
        CancellationToken token)
        => mediator.Send(command, token);
}
