/*
 * Handles state master data by forwarding each HTTP call to MediatR. List and lookup send queries,
 * and the write endpoints send the body-bound command and hand back its CommandResult as the
 * response.
 */
using ECommerce.Application.Common;
using ECommerce.Application.StateMst.Commands;
using ECommerce.Application.StateMst.Queries.StateMst;
using ECommerce.Application.StateMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/state-mst")]
public sealed class StateMstController : ControllerBase
{
    private readonly IMediator _mediator;
    public StateMstController(IMediator mediator) => _mediator = mediator;

    [HttpGet]
    public Task<IReadOnlyList<StateMstResponse>> GetAll(CancellationToken token) =>
        _mediator.Send(new GetStateMstsQuery(), token);

    /// <summary>
    /// Ids that are non-numeric or outside the long range fail the route constraint before this
    /// method runs.
    /// </summary>
    [HttpGet("{id:long}")]
    public async Task<ActionResult<StateMstResponse>> GetById(long id, CancellationToken token)
    {
        var result = await _mediator.Send(new GetStateMstByIdQuery(id), token);
        return result is not null ? Ok(result) : NotFound();
    }

    [HttpPost]
    public Task<CommandResult<StateMstResponse>> Create(CreateStateMstCommand command, CancellationToken token) => _mediator.Send(command, token);

    /// <summary>
    /// PUT has no id in the route, so the command's contents alone decide which state is changed.
    /// </summary>
    [HttpPut]
    public Task<CommandResult<StateMstResponse>> Update(UpdateStateMstCommand command, CancellationToken token) => _mediator.Send(command, token);

    [HttpDelete]
    public Task<CommandResult<StateMstResponse>> Delete(DeleteStateMstCommand command, CancellationToken token) => _mediator.Send(command, token);
}
