/*
 * Immutable login result carrying the user's identity fields and a token.
 */
namespace ECommerce.Application.Users.Response;

public record LoginUserResponse(
    long UserId,
    string Email,
    string FirstName,
    string LastName,
    string Token
);
