/*
 * Mirrors the user controller for user types under api/user-types. Each action forwards a MediatR
 * request built from route or body data and wraps the handler's result in an HTTP response. A null
 * from the by-id query becomes 404, and other results come back as 200.
 */
using ECommerce.Application.Users.Commands.UserTypeMst;
using ECommerce.Application.Users.Queries.UserTypeMst;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/user-types")]
public sealed class UserTypeMstController : ControllerBase
{
    private readonly IMediator _mediator;

    public UserTypeMstController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<ActionResult> GetAll(CancellationToken cancellationToken)
    {
        return Ok(await _mediator.Send(new GetUserTypeMstsQuery(), cancellationToken));
    }

    [HttpGet("{userTypeId:long}")]
    public async Task<ActionResult> GetById(long userTypeId, CancellationToken cancellationToken)
    {
        var result = await _mediator.Send(new GetUserTypeMstByIdQuery(userTypeId), cancellationToken);
        return result is null ? NotFound() : Ok(result);
    }

    [HttpPost]
    public async Task<ActionResult> Create(CreateUserTypeMstCommand command, CancellationToken cancellationToken)
    {
        return Ok(await _mediator.Send(command, cancellationToken));
    }

    [HttpPut("{userTypeId:long}")]
    public async Task<ActionResult> Update(long userTypeId, UpdateUserTypeMstCommand command, CancellationToken cancellationToken)
    {
        // The id arrives twice, in the route and in the body. Comparing them first stops a request
        // to api/user-types/5 that carries UserTypeId 7 from reaching the handler, and returns 400
        // instead.
        if (userTypeId != command.UserTypeId)
            return BadRequest("The route userTypeId must match the command UserTypeId.");

        return Ok(await _mediator.Send(command, cancellationToken));
    }

    [HttpDelete("{userTypeId:long}")]
    public async Task<ActionResult> Delete(long userTypeId, DeleteUserTypeMstCommand command, CancellationToken cancellationToken)
    {
        // The command is a complex parameter, so [ApiController] binds it from the request body,
        // and the same route-versus-body check applies here.
        if (userTypeId != command.UserTypeId)
            return BadRequest("The route userTypeId must match the command UserTypeId.");

        return Ok(await _mediator.Send(command, cancellationToken));
    }
}
