/*
 * Handles registration and login by forwarding the posted command to MediatR and wrapping the
 * handler's result in a fixed success envelope.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using ECommerce.Application.Users.Commands.LoginUser;
using ECommerce.Application.Users.Commands.RegisterUser;

namespace ECommerce.API.Controllers;

/// <summary>
/// [controller] resolves to the class name without its Controller suffix, giving api/auth/register
/// and api/auth/login.
/// </summary>
[Route("api/[controller]")]
[ApiController]
public class AuthController : ControllerBase
{
    private readonly IMediator _mediator;

    public AuthController(IMediator mediator)
    {
        _mediator = mediator;
    }

    /// <summary>
    /// These ProducesResponseType attributes only describe responses for API metadata, and nothing
    /// in this class emits 400 or 500 itself.
    /// </summary>
    [HttpPost("register")]
    [ProducesResponseType(200)]
    [ProducesResponseType(typeof(ProblemDetails), 400)]
    [ProducesResponseType(typeof(ProblemDetails), 500)]
    public async Task<IActionResult> Register(
        [FromBody] RegisterUserCommand command)
    {
        var result = await _mediator.Send(command);
        // success is always true here because this line runs only if Send returned without
        // throwing, so failures surface only as exceptions.
        return Ok(new
        {
            success = true,
            message = "User registered successfully",
            data = result
        });
    }

    [HttpPost("login")]
    [ProducesResponseType(200)]
    [ProducesResponseType(typeof(ProblemDetails), 400)]
    [ProducesResponseType(typeof(ProblemDetails), 500)]
    public async Task<IActionResult> Login(
        [FromBody] LoginUserCommand command)
    {
        // Unlike the other controllers, no cancellation token is passed, so the handler never
        // receives the request-abort token.
        var result = await _mediator.Send(command);
        return Ok(new
        {
            success = true,
            message = "Login successful",
            data = result
        });
    }
}
