/*
 * Writes the posted message to the application log at Information level and echoes it back after a
 * fixed prefix; as a plain string it binds from the query string.
 */
using Microsoft.AspNetCore.Mvc;

namespace Ecommerce.Api.Controllers
{
    [ApiController]
    [Route("[controller]")]
    public class LoggingController : ControllerBase
    {
        private readonly ILogger<LoggingController> _logger;

        public LoggingController(ILogger<LoggingController> logger) => _logger = logger;

        [HttpPost]
        public string Post(string logMessage)
        {
            _logger.LogInformation(logMessage);

            return "Logged message " + logMessage;
        }
    }
}
