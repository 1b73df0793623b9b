/*
 * Registers users through a MediatR command and wraps the returned value in an object with
 * success, message and data fields.
 */
using ECommerce.Application.Users.Commands.RegisterUser;
using ECommerce.Application.Users.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

/// <summary>
/// This class has no [ApiController] attribute and no class route, so the endpoint is POST /user
/// and its body parameter must be marked [FromBody].
/// </summary>
public class UserController : Controller
{
    private readonly IMediator _mediator;

    public UserController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpPost("user")]
    [ProducesResponseType(200)]
    [ProducesResponseType(typeof(ProblemDetails), 400)]
    [ProducesResponseType(typeof(ProblemDetails), 500)]
    public async Task<IActionResult> Register([FromBody] RegisterUserCommand command)
    {
        var result = await _mediator.Send(command);
        return Ok(new
        {
            success = true,
            message = "User registered successfully",
            data = result
        });
    }
}
