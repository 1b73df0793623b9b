/*
 * Declares hashing a password and checking a cleartext password against a stored hash.
 */
namespace ECommerce.Application.Interfaces
{
    public interface IPasswordHasher
    {
        string HashPassword(string password);
        bool VerifyPassword(string password, string hashedPassword);
    }
}
