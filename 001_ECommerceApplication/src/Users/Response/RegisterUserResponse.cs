/*
 * Immutable registration result, with the same fields as the login result.
 */
namespace ECommerce.Application.Users.Response;

public record RegisterUserResponse(
    long UserId,
    string Email,
    string FirstName,
    string LastName,
    string Token
);
