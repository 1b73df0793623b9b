/*
 * Checks that the logging controller returns the posted message inside the fixed text "Logged
 * message ".
 */
using Ecommerce.Api.Controllers;
using Microsoft.Extensions.Logging;
using Moq;
using Xunit;

namespace Ecommerce.Api.Tests
{
    public class LoggingControllerTests
    {
        private readonly Mock<ILogger<LoggingController>> _loggerMock;

        public LoggingControllerTests()
        {
            // A loose mock with no setups, so any logging call the controller makes succeeds
            // silently and is not checked.
            _loggerMock = new Mock<ILogger<LoggingController>>();
        }

        [Fact]
        public void Post_ShouldReturnProperResponse()
        {
            // Arrange
            var logMessage = "Another test log message";
            var controller = new LoggingController(_loggerMock.Object);

            // Act
            var result = controller.Post(logMessage);

            // Assert
            Assert.Equal($"Logged message {logMessage}", result);
        }
    }
}
