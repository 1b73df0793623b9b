/*
 * Exposes the distributed cache over HTTP to signed-in callers: the route segment names the key,
 * and GET, POST and DELETE read, write and remove its entry, with values carried as UTF-8 text.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;

namespace Ecommerce.Api.Controllers
{
    [ApiController]
    [Authorize]
    [Route("[controller]/{key}")]
    public class CacheController : ControllerBase
    {
        private readonly IDistributedCache _cache;

        public CacheController(IDistributedCache cache)
        {
            _cache = cache;
        }

        [HttpGet("")]
        public async Task < IActionResult > Get(string key)
        {
            var cachedValue = await _cache.GetAsync(key);
            
            // A missing or expired key comes back as null and maps to 404, not to an empty string.
            if (cachedValue == null)
            {
                return NotFound();
            }

            var value = System.Text.Encoding.UTF8.GetString(cachedValue);
            return Ok(value);
        }

        [HttpPost("{value}")]
        public async Task < IActionResult > Set(string key, string value)
        {
            // The expiry is absolute, so rewriting a key restarts its ten minutes, while reads
            // never extend them.
            var options = new DistributedCacheEntryOptions
            {
                AbsoluteExpirationRelativeToNow  = TimeSpan.FromMinutes(10)
            };
            
            await _cache.SetAsync(key, System.Text.Encoding.UTF8.GetBytes(value), options);
            return Ok();
        }

        [HttpDelete("")]
        public async Task < IActionResult > Remove(string key)
        {
            await _cache.RemoveAsync(key);
            return Ok();
        }

    }
}
