/*
 * Calls the weather forecast controller with several row counts and checks how many forecasts come
 * back and the date, temperature and summary of each one. Temperatures must fall between -20 and
 * 55 °C, and summaries must come from the controller's static Summaries collection.
 */
using Ecommerce.Api.Controllers;
using Ecommerce.Api.Models;
using Microsoft.Extensions.Logging;
using Moq;
using Xunit;

namespace Ecommerce.Api.Tests
{
    public class WeatherForecastControllerTests
    {
        private readonly Mock<ILogger<WeatherForecastController>> _loggerMock;

        public WeatherForecastControllerTests()
        {
            _loggerMock = new Mock<ILogger<WeatherForecastController>>();
        }

        [Fact]
        public void Get_ShouldReturnProperNumberOfWeatherForecasts()
        {
            // Arrange
            var controller = new WeatherForecastController(_loggerMock.Object);
            // Seven is not the five used elsewhere, so a passing count shows that the result
            // length follows the argument.
            var numberOfForecasts = 7;

            // Act
            var result = controller.Get(numberOfForecasts).ToList();

            // Assert
            Assert.NotNull(result);
            Assert.Equal(numberOfForecasts, result.Count);

            foreach (var forecast in result)
            {
                Assert.InRange(forecast.TemperatureC, -20, 55);
                Assert.False(string.IsNullOrEmpty(forecast.Summary));
            }
        }


        [Fact]
        public void Get_DefaultRows_ShouldReturnFiveWeatherForecasts()
        {
            // Arrange
            var controller = new WeatherForecastController(_loggerMock.Object);
            var rows = 5;

            // Act
            var result = controller.Get(rows).ToList();

            // Assert
            Assert.NotNull(result);
            Assert.Equal(rows, result.Count);
        }

        [Fact]
        public void Get_ShouldReturnValidDataInForecasts()
        {
            // Arrange
            var controller = new WeatherForecastController(_loggerMock.Object);
            var rows = 10;

            // Act
            var result = controller.Get(rows).ToList();
            // Builds the day-of-month numbers for the next one to ten days. For example, on the
            // 28th of a 30-day month this gives 29, 30, 1, 2 and so on up to 8. Only the day
            // number is compared, so forecasts that cross a month boundary still match.
            var validDays = Enumerable.Range(1, rows).Select(offset => DateTime.Now.AddDays(offset).Day).ToList();

            // Assert
            foreach (var forecast in result)
            {
                Assert.Contains(forecast.Date.Day, validDays);
                Assert.InRange(forecast.TemperatureC, -20, 55);
                // Summaries must be reachable as a static member from the test assembly for this
                // check to compile.
                Assert.Contains(forecast.Summary, WeatherForecastController.Summaries);
            }
        }
    }
}
