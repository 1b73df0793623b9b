/*
 * Integration tests for user types, users and the Auth endpoints, run over HTTP against the shared
 * ApiFactory. The helpers build unique names, create user types and users, and register accounts.
 * Json asserts the expected status and parses the body, so most steps read as a call wrapped in
 * Json. The tests cover round trips, token claims, case-insensitive email uniqueness, login
 * failures, inactive types, mismatched ids and field-level validation errors.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace Ecommerce.Api.Tests
{
    [Collection("Api")]
    public class UsersApiTests(ApiFactory factory)
    {
        private readonly HttpClient _client = factory.CreateClient();

        /// <summary>
        /// Appends the first ten hex digits of a GUID, so Unique("type-") gives something like
        /// type-3f2a9c1b7d, short yet unlikely to repeat.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..10];

        /// <summary>
        /// Asserts the status first, with the status and raw body in the failure message, then
        /// parses. An empty body gives a default JsonElement, which throws if a property is read
        /// from it.
        /// </summary>
        private async Task<JsonElement> Json(HttpResponseMessage response, HttpStatusCode expected = HttpStatusCode.OK)
        {
            string text = await response.Content.ReadAsStringAsync();
            Assert.True(expected == response.StatusCode, $"{response.StatusCode}: {text}");
            return text.Length == 0 ? default : JsonDocument.Parse(text).RootElement;
        }

        /// <summary>
        /// Creates an active or inactive user type with a unique name and returns its id; any
        /// answer but 200 fails the test.
        /// </summary>
        private async Task<long> CreateUserType(bool isActive = true) =>
            (await Json(await _client.PostAsJsonAsync("/api/user-types", new { userTypeName = Unique("type-"), isActive, createdBy = 1 })))
                .GetProperty("userTypeId").GetInt64();

        /// <summary>
        /// Returns the raw response so callers can expect either success or a refusal.
        /// </summary>
        private Task<HttpResponseMessage> CreateUser(long userTypeId, string email) =>
            _client.PostAsJsonAsync("/api/users", new { userTypeId, email, password = "secret123", firstName = "Ann", lastName = "Lee", phone = "555", createdBy = 1 });

        /// <summary>
        /// Takes the URL so the same body can go to /api/Auth/register or to /user.
        /// </summary>
        private Task<HttpResponseMessage> Register(string url, string email, string password = "secret123") =>
            _client.PostAsJsonAsync(url, new { email, password, firstName = "Dee", lastName = "Ray" });

        [Fact]
        public async Task UserTypes_CreateReadUpdateDelete()
        {
            long id = await CreateUserType();

            Assert.Equal(id, (await Json(await _client.GetAsync($"/api/user-types/{id}"))).GetProperty("userTypeId").GetInt64());
            Assert.Contains((await Json(await _client.GetAsync("/api/user-types"))).EnumerateArray(), item => item.GetProperty("userTypeId").GetInt64() == id);

            string name = Unique("renamed-");
            var updated = await Json(await _client.PutAsJsonAsync($"/api/user-types/{id}", new { userTypeId = id, userTypeName = name, isActive = true, modifiedBy = 1 }));
            Assert.Equal(name, updated.GetProperty("userTypeName").GetString());

            // Delete sends the id in the body too; after it the type leaves the list and a GET by
            // id answers 404.
            await Json(await _client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, $"/api/user-types/{id}") { Content = JsonContent.Create(new { userTypeId = id, modifiedBy = 1 }) }));
            Assert.DoesNotContain((await Json(await _client.GetAsync("/api/user-types"))).EnumerateArray(), item => item.GetProperty("userTypeId").GetInt64() == id);
            await Json(await _client.GetAsync($"/api/user-types/{id}"), HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task Users_CreateReadUpdateDelete()
        {
            long typeId = await CreateUserType();
            // The mixed-case domain is sent as is; the read below compares against the email the
            // create returned, not the text sent.
            var first = await Json(await CreateUser(typeId, Unique("ann-") + "@Example.com"));
            var second = await Json(await CreateUser(typeId, Unique("bob-") + "@example.com"));
            long id = first.GetProperty("userId").GetInt64();
            long secondId = second.GetProperty("userId").GetInt64();

            var read = await Json(await _client.GetAsync($"/api/users/{id}"));
            Assert.Equal(first.GetProperty("email").GetString(), read.GetProperty("email").GetString());
            var list = (await Json(await _client.GetAsync("/api/users"))).EnumerateArray().Select(item => item.GetProperty("userId").GetInt64()).ToList();
            Assert.Contains(id, list);
            Assert.Contains(secondId, list);

            string email = Unique("new-") + "@example.com";
            var updated = await Json(await _client.PutAsJsonAsync($"/api/users/{id}", new { userId = id, userTypeId = typeId, email, firstName = "Anna", lastName = "Lee", phone = "777", modifiedBy = 1 }));
            Assert.Equal("Anna", updated.GetProperty("firstName").GetString());
            Assert.Equal(email, updated.GetProperty("email").GetString());

            // The delete answers with the user marked inactive; afterwards a GET by id answers 404
            // instead of returning the inactive row.
            var deleted = await Json(await _client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, $"/api/users/{id}") { Content = JsonContent.Create(new { userId = id, modifiedBy = 1 }) }));
            Assert.False(deleted.GetProperty("isActive").GetBoolean());
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"/api/users/{id}")).StatusCode);
        }

        [Fact]
        public async Task RegisterThenLogin_TokenCarriesUserIdAndEmail()
        {
            string email = Unique("dee-") + "@example.com";
            var registered = await Json(await Register("/api/Auth/register", email));
            Assert.True(registered.GetProperty("success").GetBoolean());
            long userId = registered.GetProperty("data").GetProperty("userId").GetInt64();

            var login = await Json(await _client.PostAsJsonAsync("/api/Auth/login", new { email, password = "secret123" }));
            Assert.Equal(userId, login.GetProperty("data").GetProperty("userId").GetInt64());

            var configuration = factory.Services.GetRequiredService<IConfiguration>();
            // ValidateToken throws when the signature, issuer, audience or lifetime does not check
            // out against the configured Jwt values, which fails the test.
            new JwtSecurityTokenHandler().ValidateToken(login.GetProperty("data").GetProperty("token").GetString(), new TokenValidationParameters
            {
                ValidIssuer = configuration["Jwt:Issuer"],
                ValidAudience = configuration["Jwt:Audience"],
                IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(configuration["Jwt:Key"]!))
            }, out var token);
            // The raw token's claims keep their JWT names such as sub and email, unlike the
            // principal ValidateToken returns, so the checks read them from the token.
            var claims = ((JwtSecurityToken)token).Claims.ToList();
            Assert.Contains(claims, claim => claim.Type == JwtRegisteredClaimNames.Sub && claim.Value == userId.ToString());
            Assert.Contains(claims, claim => claim.Type == JwtRegisteredClaimNames.Email && claim.Value == email);
        }

        [Fact]
        public async Task UserRoute_Registers()
        {
            var registered = await Json(await Register("/user", Unique("eve-") + "@example.com"));

            Assert.False(string.IsNullOrEmpty(registered.GetProperty("data").GetProperty("token").GetString()));
        }

        [Fact]
        public async Task TakenEmail_RefusedOnRegisterCreateAndUpdate_AlsoInOtherCase()
        {
            string email = Unique("taken-") + "@example.com";
            await Json(await Register("/api/Auth/register", email));
            // The upper-cased address still counts as taken, so the comparison ignores case.
            await Json(await Register("/api/Auth/register", email.ToUpperInvariant()), HttpStatusCode.BadRequest);

            long typeId = await CreateUserType();
            // The address already registered through Auth is accepted once by /api/users, so the
            // two checks are separate; its upper-cased copy is then refused here too.
            await Json(await CreateUser(typeId, email));
            await Json(await CreateUser(typeId, email.ToUpperInvariant()), HttpStatusCode.BadRequest);

            long otherId = (await Json(await CreateUser(typeId, Unique("other-") + "@example.com"))).GetProperty("userId").GetInt64();
            // Moving another user to the taken address, in upper case, must fail with a problem
            // title that mentions already exists.
            var update = await _client.PutAsJsonAsync($"/api/users/{otherId}", new { userId = otherId, userTypeId = typeId, email = email.ToUpperInvariant(), firstName = "Bob", lastName = "Lee", phone = "555", modifiedBy = 1 });
            Assert.Contains("already exists", (await Json(update, HttpStatusCode.BadRequest)).GetProperty("title").GetString());
        }

        [Fact]
        public async Task Login_WrongPasswordOrUnknownEmail_GetsNoToken()
        {
            string email = Unique("pat-") + "@example.com";
            await Json(await Register("/api/Auth/register", email));

            // Both bodies have one anonymous shape, so they fit one array: a wrong password, then
            // an unknown email.
            foreach (var body in new[] { new { email, password = "wrong-password" }, new { email = Unique("nobody-") + "@example.com", password = "secret123" } })
            {
                string text = await (await _client.PostAsJsonAsync("/api/Auth/login", body)).Content.ReadAsStringAsync();
                // Checks the body text rather than the HTTP status: it must report status 400 and
                // carry no token.
                Assert.Contains("\"status\":400", text);
                Assert.DoesNotContain("token", text);
            }
        }

        [Fact]
        public async Task InactiveUserType_RefusedForUser()
        {
            long typeId = await CreateUserType(isActive: false);

            // Creating a user under an inactive type is refused with 400.
            await Json(await CreateUser(typeId, Unique("cid-") + "@example.com"), HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task RouteAndBodyIds_ThatDiffer_AreRefused()
        {
            long typeId = await CreateUserType();
            long userId = (await Json(await CreateUser(typeId, Unique("ids-") + "@example.com"))).GetProperty("userId").GetInt64();

            // Each request puts an id one past the real one in the route while the body keeps the
            // real id, and all four must answer 400.
            Assert.Equal(HttpStatusCode.BadRequest, (await _client.PutAsJsonAsync($"/api/users/{userId + 1}", new { userId, userTypeId = typeId, email = "x@example.com", firstName = "A", lastName = "B", phone = "1", modifiedBy = 1 })).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await _client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, $"/api/users/{userId + 1}") { Content = JsonContent.Create(new { userId, modifiedBy = 1 }) })).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await _client.PutAsJsonAsync($"/api/user-types/{typeId + 1}", new { userTypeId = typeId, userTypeName = "x", isActive = true, modifiedBy = 1 })).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await _client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, $"/api/user-types/{typeId + 1}") { Content = JsonContent.Create(new { userTypeId = typeId, modifiedBy = 1 }) })).StatusCode);
            // The user is still active, which shows the refused delete changed nothing.
            Assert.True((await Json(await _client.GetAsync($"/api/users/{userId}"))).GetProperty("isActive").GetBoolean());
        }

        [Fact]
        public async Task ValidationFailure_NamesTheField()
        {
            var problem = await Json(await Register("/api/Auth/register", "not-an-email"), HttpStatusCode.BadRequest);

            // The problem body's errors object is keyed by field name, here Email for the
            // malformed address.
            Assert.True(problem.GetProperty("errors").TryGetProperty("Email", out _));
        }
    }
}
