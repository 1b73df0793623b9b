/*
 * Answers POST requests on the authentication route with a fixed greeting string, whatever user
 * name and password arrive.
 */
using Ecommerce.Api.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Ecommerce.Api.Controllers
{
    [ApiController]
    [Route("[controller]")]
    public class AuthenticationController
    {
        [HttpPost]
        public string Authenticate(AuthUser authUser)
        {
            return "Hello from Authenticate";
        }

    }
}
