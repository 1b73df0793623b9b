/*
 * Checks that the authentication controller, given a newly constructed AuthUser with no properties
 * assigned, returns the fixed text "Hello from Authenticate".
 */
using Ecommerce.Api.Controllers;
using Xunit;

namespace Ecommerce.Api.Tests
{
    public class AuthenticationControllerTests
    {
        [Fact]
        public void Authenticate_ReturnsCorrectString()
        {
            // Arrange
            var controller = new AuthenticationController();
            var authUser = new Models.AuthUser();

            // Act
            var result = controller.Authenticate(authUser);

            // Assert
            Assert.Equal("Hello from Authenticate", result);
        }
    }
}
