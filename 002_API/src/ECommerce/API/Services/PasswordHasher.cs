using ECommerce.Application.Interfaces;

namespace Ecommerce.Api.Services
{
    /// <summary>Hashes and checks passwords with BCrypt; the salt is kept inside the hash.</summary>
    public class PasswordHasher : IPasswordHasher
    {
        public string HashPassword(string password) => BCrypt.Net.BCrypt.HashPassword(password);

        public bool VerifyPassword(string password, string hashedPassword) => BCrypt.Net.BCrypt.Verify(password, hashedPassword);
    }
}
