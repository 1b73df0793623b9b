/*
 * Returns a new GUID string on each GET through SampleService's static helper, so every call gives
 * a different value.
 */
using Ecommerce.Api.Services;
using Microsoft.AspNetCore.Mvc;

namespace Ecommerce.Api.Controllers
{
    [ApiController]
    [Route("[controller]")]
    public class DependentController : ControllerBase
    {
        public DependentController(SampleService sampleService)
        {
        }

        [HttpGet]
        public string Get()
        {
            return SampleService.GetRandomString();
        }
    }
}
