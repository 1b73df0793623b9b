/*
 * Declares how a signed token string is built from a user's id, email and role.
 */
namespace ECommerce.Application.Interfaces
{
    public interface IJwtTokenGenerator
    {
        string GenerateJwtToken(long userId, string email, string role);
    }
}
