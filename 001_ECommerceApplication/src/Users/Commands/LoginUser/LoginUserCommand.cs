using MediatR;
using ECommerce.Application.Users.Response;

namespace ECommerce.Application.Users.Commands.LoginUser;

/// <summary>
/// The handler normalizes Email and checks Password against the stored hash.
/// </summary>
public record LoginUserCommand(
    string Email,
    string Password) : IRequest<LoginUserResponse>;
