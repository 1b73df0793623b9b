using MediatR;
using ECommerce.Application.Users.Response;

namespace ECommerce.Application.Users.Commands.RegisterUser;

/// <summary>
/// Self-registration of a login account; the new account gets the default role.
/// </summary>
public record RegisterUserCommand(
    string Email,
    string Password,
    string FirstName,
    string LastName) : IRequest<RegisterUserResponse>;
