/*
 * Applies the same request-to-MediatR pattern to variant options under api/variant-option-mst.
 * Queries list all options or fetch one, and the create, update and delete commands return
 * CommandResult values as the response body.
 */
using ECommerce.Application.VariantOptionMst.Commands;
using ECommerce.Application.VariantOptionMst.Queries.VariantOptionMst;
using ECommerce.Application.VariantOptionMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/variant-option-mst")]
public sealed class VariantOptionMstController(IMediator mediator) : ControllerBase
{
    [HttpGet]
    public Task<IReadOnlyList<VariantOptionMstResponse>> GetAll(
        CancellationToken token)
        => mediator.Send(new GetVariantOptionMstsQuery(), token);

    /// <summary>
    /// Unlike the other actions, this one awaits the result so that a null from the query becomes
    /// 404 rather than being serialized as the response.
    /// </summary>
    [HttpGet("{id:long}")]
    public async Task<ActionResult<VariantOptionMstResponse>> GetById(long id, CancellationToken token)
    {
        var result = await mediator.Send(new GetVariantOptionMstByIdQuery(id), token);
        return result is null ? NotFound() : Ok(result);
    }

    [HttpPost]
    public Task<ECommerce.Application.Common.CommandResult<VariantOptionMstResponse>> Create(
        CreateVariantOptionMstCommand command,
        CancellationToken token)
        => mediator.Send(command, token);

    /// <summary>
    /// The body-bound command alone names the option to change, and no route segment is checked
    /// against it.
    /// </summary>
    [HttpPut]
    public Task<ECommerce.Application.Common.CommandResult<VariantOptionMstResponse>> Update(
        UpdateVariantOptionMstCommand command,
        CancellationToken token)
        => mediator.Send(command, token);

    [HttpDelete]
    public Task<ECommerce.Application.Common.CommandResult<VariantOptionMstResponse>> Delete(
        DeleteVariantOptionMstCommand command,
        CancellationToken token)
        => mediator.Send(command, token);
}
