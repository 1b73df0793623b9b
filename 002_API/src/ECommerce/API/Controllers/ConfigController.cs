/*
 * Returns, to signed-in callers, two lines of text built from the
 * ControllerConfig:SomeImportantSetting and ControllerConfig:SomeSecretSetting configuration keys.
 */
using System.Text;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Ecommerce.Api.Controllers
{
    [ApiController]
    [Authorize]
    [Route("[controller]")]
    public class ConfigController : ControllerBase
    {
        private readonly IConfiguration _configuration;

        public ConfigController(IConfiguration configuration) => _configuration = configuration;

        [HttpGet]
        public string Get()
        {
            var result = new StringBuilder();
            // GetValue yields null for an absent key, so that line then ends right after its
            // label.
            result.AppendLine("Here is the config value: " + _configuration.GetValue<string>("ControllerConfig:SomeImportantSetting"));
            result.AppendLine("Here is the secret value: " + _configuration.GetValue<string>("ControllerConfig:SomeSecretSetting"));
            return result.ToString();
        }
    }
}
