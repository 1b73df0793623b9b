/*
 * Credentials bound from the authentication request body: a user name and a password.
 */
namespace Ecommerce.Api.Models
{
    public class AuthUser
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }

}
