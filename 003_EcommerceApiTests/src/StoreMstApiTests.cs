/*
 * Integration tests drive the /api/store-mst endpoints over HTTP through the shared ApiFactory,
 * and check the database behind them through a fresh service scope. CreateAsync posts a body built
 * by Store and checks the Created answer. The tests then read, list, update and delete, and
 * StoredPassword shows what the SMTP password column really holds.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using ECommerce.Infrastructure.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Ecommerce.Api.Tests
{
    [Collection("Api")]
    public class StoreMstApiTests(ApiFactory factory)
    {
        private const string Route = "/api/store-mst";
        /// <summary>
        /// Bytes sent as a base64 data URL logo; the file later served from the returned logo path
        /// must match them byte for byte.
        /// </summary>
        private static readonly byte[] Png = [0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 1, 2, 3];
        private readonly HttpClient _client = factory.CreateClient();

        /// <summary>
        /// Builds a body with every required field filled; logoDark and smtpPassword stay null
        /// unless given. A null password on update is what lets the first test see the stored
        /// password survive.
        /// </summary>
        private static Dictionary<string, object?> Store(string name, string? logoDark = null, string? smtpPassword = null) => new()
        {
            ["name"] = name, ["title"] = "Title", ["address"] = "1 Main St", ["city"] = "Pune", ["state"] = "MH",
            ["country"] = "IN", ["postalCode"] = "411001", ["email"] = "shop@example.com", ["phone"] = "12345",
            ["logoDark"] = logoDark, ["smtpPassword"] = smtpPassword
        };

        private async Task<JsonElement> CreateAsync(Dictionary<string, object?> store)
        {
            var response = await _client.PostAsJsonAsync(Route, new { store });
            Assert.Equal(HttpStatusCode.Created, response.StatusCode);
            // The new record comes back under affectedIdentifier, and the Location header must end
            // with the route plus its id, for example /api/store-mst/42 for storeId 42.
            var created = (await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("affectedIdentifier");
            Assert.EndsWith($"{Route}/{created.GetProperty("storeId").GetInt64()}", response.Headers.Location!.ToString());
            return created;
        }

        private string? StoredPassword(long storeId)
        {
            // A new scope gets its own ApplicationDbContext, so the read goes to the database;
            // Single throws when no row has the id.
            using var scope = factory.Services.CreateScope();
            return scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().StoreMsts.AsNoTracking().Single(store => store.StoreId == storeId).SmtpPassword;
        }

        [Fact]
        public async Task Stores_CreateReadUpdateDelete_SavesLogoAndHidesPassword()
        {
            var name = "Store " + Guid.NewGuid();
            var first = await CreateAsync(Store(name, "data:image/png;base64," + Convert.ToBase64String(Png), "cleartext-pass"));
            var second = await CreateAsync(Store(name + " B"));
            var firstId = first.GetProperty("storeId").GetInt64();
            var secondId = second.GetProperty("storeId").GetInt64();

            var logo = first.GetProperty("logoDark").GetString()!;
            Assert.StartsWith("/uploads/stores/", logo);
            Assert.Equal(Png, await _client.GetByteArrayAsync(logo));
            var read = await _client.GetStringAsync($"{Route}/{firstId}");
            Assert.Contains(name, read);
            // The read response must not carry the password, even though the row itself holds the
            // sent text in this test.
            Assert.DoesNotContain("cleartext-pass", read);
            Assert.Equal("cleartext-pass", StoredPassword(firstId));
            var list = await _client.GetStringAsync(Route);
            // The trailing comma stops a prefix match: for id 12 the pattern "storeId":12, does
            // not match an entry for id 123.
            Assert.Contains($"\"storeId\":{firstId},", list);
            Assert.Contains($"\"storeId\":{secondId},", list);

            // The update sends back the served logo path instead of a data URL and no password;
            // the asserts below expect the same path, the same file and the stored password kept.
            var changed = Store(name, logo);
            changed["title"] = "Changed";
            var updated = await _client.PutAsJsonAsync($"{Route}/{firstId}", new { storeId = firstId, store = changed });
            Assert.Equal(HttpStatusCode.OK, updated.StatusCode);
            var after = await _client.GetFromJsonAsync<JsonElement>($"{Route}/{firstId}");
            Assert.Equal("Changed", after.GetProperty("title").GetString());
            Assert.Equal(logo, after.GetProperty("logoDark").GetString());
            Assert.Equal(Png, await _client.GetByteArrayAsync(logo));
            Assert.Equal("cleartext-pass", StoredPassword(firstId));

            // Delete carries the id in a JSON body as well as in the route, so it goes through
            // SendAsync.
            var deleted = await _client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, $"{Route}/{secondId}") { Content = JsonContent.Create(new { storeId = secondId }) });
            Assert.Equal(HttpStatusCode.OK, deleted.StatusCode);
            Assert.DoesNotContain($"\"storeId\":{secondId},", await _client.GetStringAsync(Route));
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"{Route}/{secondId}")).StatusCode);
        }

        [Fact]
        public async Task Stores_RefuseTakenNameMismatchedIdsUnknownIdAndBadLogos()
        {
            var name = "Store " + Guid.NewGuid();
            var id = (await CreateAsync(Store(name))).GetProperty("storeId").GetInt64();

            // With the name now taken, each request must be refused: a repeated name, a body id
            // one past the route id, and long.MaxValue, which no row has.
            Assert.Equal(HttpStatusCode.BadRequest, (await _client.PostAsJsonAsync(Route, new { store = Store(name) })).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await _client.PutAsJsonAsync($"{Route}/{id}", new { storeId = id + 1, store = Store(name) })).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"{Route}/{long.MaxValue}")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await _client.PutAsJsonAsync($"{Route}/{long.MaxValue}", new { storeId = long.MaxValue, store = Store(name + " X") })).StatusCode);
            // A bare file name, a non-http scheme and a data URL with invalid base64 are all
            // refused; adding the logo to the name keeps names distinct, so only the logo is at
            // fault.
            foreach (var logo in new[] { "logo.png", "ftp://example.com/logo.png", "data:image/png;base64,not-base64!" })
            {
                var response = await _client.PostAsJsonAsync(Route, new { store = Store(name + " " + logo, logo) });
                Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            }
        }

        [Fact]
        public async Task Stores_WithProtectKey_StoreEncryptedPassword()
        {
            var configuration = factory.Services.GetRequiredService<IConfiguration>();
            // The key is set on the factory's configuration only around one create call and reset
            // in finally, so later tests sharing the factory do not see it.
            configuration["ApiKeys:StoreSmtpProtectKey"] = "test-protect-key";
            try
            {
                var id = (await CreateAsync(Store("Store " + Guid.NewGuid(), smtpPassword: "cleartext-pass"))).GetProperty("storeId").GetInt64();

                var stored = StoredPassword(id);
                Assert.False(string.IsNullOrEmpty(stored));
                Assert.DoesNotContain("cleartext-pass", stored);
            }
            finally
            {
                configuration["ApiKeys:StoreSmtpProtectKey"] = "";
            }
        }
    }
}
