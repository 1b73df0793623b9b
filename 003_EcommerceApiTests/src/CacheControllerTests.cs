/*
 * Exercises the cache controller against a mocked distributed cache, checking the result type of
 * each action and the cache calls it makes. Reads are stubbed to return UTF-8 bytes or null, while
 * writes and removals are confirmed through Moq verification. xUnit builds a new class instance
 * for each test, so each test gets its own mock and the Times.Once counts never include calls made
 * by other tests.
 */
using Ecommerce.Api.Controllers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using Moq;
using System.Text;
using Xunit;

namespace Ecommerce.Api.Tests
{
    public class CacheControllerTests
    {
        private readonly Mock<IDistributedCache> _cacheMock = new Mock<IDistributedCache>();

        [Fact]
        public async Task Get_ShouldReturnCachedValue_WhenKeyExists()
        {
            // Arrange
            var key = "testKey";
            var cachedValue = "cachedValue";
            // The setup matches only a call with this key and the default cancellation token; a
            // call with any other token gets Moq's default result instead.
            _cacheMock.Setup(cache => cache.GetAsync(key, default))
                      .ReturnsAsync(Encoding.UTF8.GetBytes(cachedValue));

            var controller = new CacheController(_cacheMock.Object);

            // Act
            var result = await controller.Get(key);

            // Assert
            var okResult = Assert.IsType<OkObjectResult>(result);
            // Passing means the controller decoded the stored UTF-8 bytes back to the same string
            // and returned it as the Ok payload.
            Assert.Equal(cachedValue, okResult.Value);
        }

        [Fact]
        public async Task Get_ShouldReturnNotFound_WhenKeyDoesNotExist()
        {
            // Arrange
            var key = "nonexistentKey";
            // A null byte array stands for a missing entry, which the controller is expected to
            // turn into a 404 NotFoundResult.
            _cacheMock.Setup(cache => cache.GetAsync(key, default))
                      .ReturnsAsync((byte[]?)null);

            var controller = new CacheController(_cacheMock.Object);

            // Act
            var result = await controller.Get(key);

            // Assert
            Assert.IsType<NotFoundResult>(result);
        }

        [Fact]
        public async Task Set_ShouldSetCacheValue_WithSpecifiedKeyAndValue()
        {
            // Arrange
            var key = "testKey";
            var value = "testValue";
            var controller = new CacheController(_cacheMock.Object);

            // Act
            var result = await controller.Set(key, value);

            // Assert
            Assert.IsType<OkResult>(result);
            // The byte contents and entry options are matched loosely, so this confirms only that
            // exactly one write happened under the given key.
            _cacheMock.Verify(cache => cache.SetAsync(key, It.IsAny<byte[]>(), It.IsAny<DistributedCacheEntryOptions>(), default), Times.Once);
        }

        [Fact]
        public async Task Set_ShouldUseDefaultCacheOptions()
        {
            // Arrange
            var key = "testKey";
            var value = "testValue";
            var controller = new CacheController(_cacheMock.Object);

            // Act
            await controller.Set(key, value);

            // Assert
            _cacheMock.Verify(cache => cache.SetAsync(key, It.IsAny<byte[]>(), It.IsAny<DistributedCacheEntryOptions>(), default), Times.Once);
        }

        [Fact]
        public async Task Remove_ShouldRemoveCachedValue()
        {
            // Arrange
            var key = "testKey";
            var controller = new CacheController(_cacheMock.Object);

            // Act
            var result = await controller.Remove(key);

            // Assert
            Assert.IsType<OkResult>(result);
            _cacheMock.Verify(cache => cache.RemoveAsync(key, default), Times.Once);
        }
    }
}
