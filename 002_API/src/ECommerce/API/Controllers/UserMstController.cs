/*
 * Exposes user records over HTTP under api/users by turning each request into a MediatR query or
 * command and mapping the handler's answer to a status code. Reads return 200, or 404 when the
 * single-record lookup yields null. Writes return the handler's result in a 200. Update and Delete
 * take the id both in the route and in the body, and refuse with 400 when the two differ, before
 * anything is sent.
 */
using ECommerce.Application.Users.Commands.UserMst;
using ECommerce.Application.Users.Queries.UserMst;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/users")]
public sealed class UserMstController : ControllerBase
{
    private readonly IMediator _mediator;

    public UserMstController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<ActionResult> GetAll(CancellationToken cancellationToken)
    {
        return Ok(await _mediator.Send(new GetUserMstsQuery(), cancellationToken));
    }

    /// <summary>
    /// The long constraint keeps a path such as api/users/abc from reaching this action, so routing
    /// answers 404 instead.
    /// </summary>
    [HttpGet("{userId:long}")]
    public async Task<ActionResult> GetById(long userId, CancellationToken cancellationToken)
    {
        var result = await _mediator.Send(new GetUserMstByIdQuery(userId), cancellationToken);
        return result is null ? NotFound() : Ok(result);
    }

    [HttpPost]
    public async Task<ActionResult> Create(CreateUserMstCommand command, CancellationToken cancellationToken)
    {
        return Ok(await _mediator.Send(command, cancellationToken));
    }

    [HttpPut("{userId:long}")]
    public async Task<ActionResult> Update(long userId, UpdateUserMstCommand command, CancellationToken cancellationToken)
    {
        if (userId != command.UserId)
            return BadRequest("The route userId must match the command UserId.");

        return Ok(await _mediator.Send(command, cancellationToken));
    }

    [HttpDelete("{userId:long}")]
    public async Task<ActionResult> Delete(long userId, DeleteUserMstCommand command, CancellationToken cancellationToken)
    {
        if (userId != command.UserId)
            return BadRequest("The route userId must match the command UserId.");

        return Ok(await _mediator.Send(command, cancellationToken));
    }
}
