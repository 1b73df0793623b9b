/*
 * Tests the template endpoints of the same host: /Config and /Cache need a bearer token from
 * registration, /Dependent returns a GUID per call, /WeatherForecast takes an optional rows count,
 * and the Swagger document is served.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Ecommerce.Api.Models;
using Xunit;

namespace Ecommerce.Api.Tests
{
    [Collection("Api")]
    public class TemplateApiTests(ApiFactory factory)
    {
        private readonly HttpClient _client = factory.CreateClient();

        [Fact]
        public async Task ConfigAndCache_AnswerSignedInCallersOnly()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, (await _client.GetAsync("/Config")).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, (await _client.PostAsync("/Cache/template-key/shared", null)).StatusCode);

            var registered = await _client.PostAsJsonAsync("/api/Auth/register", new { email = $"{Guid.NewGuid():N}@example.com", password = "secret123", firstName = "Dee", lastName = "Ray" });
            var token = (await registered.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("data").GetProperty("token").GetString();
            // The header is set on this instance's client only; xUnit builds a new class instance
            // for each test, so other tests start without a token.
            _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

            string text = await _client.GetStringAsync("/Config");
            Assert.Contains("Here is the config value: important value", text);
            Assert.Contains("Here is the secret value: secret value", text);
            (await _client.PostAsync("/Cache/template-key/shared", null)).EnsureSuccessStatusCode();
            Assert.Equal("shared", await _client.GetStringAsync("/Cache/template-key"));
        }

        [Fact]
        public async Task Dependent_ReturnsANewGuidEachCall()
        {
            string first = await _client.GetStringAsync("/Dependent");
            string second = await _client.GetStringAsync("/Dependent");

            Assert.True(Guid.TryParse(first, out _));
            // Two calls must give different values, so a service that kept one GUID across
            // requests fails here.
            Assert.NotEqual(first, second);
        }

        [Fact]
        public async Task WeatherForecast_RouteTakesRows()
        {
            var forecasts = await _client.GetFromJsonAsync<List<WeatherForecast>>("/WeatherForecast?rows=3");

            Assert.Equal(3, forecasts!.Count);
            // Without rows the route answers five forecasts.
            Assert.Equal(5, (await _client.GetFromJsonAsync<List<WeatherForecast>>("/WeatherForecast"))!.Count);
        }

        [Fact]
        public async Task Swagger_DocumentAnswers()
        {
            var response = await _client.GetAsync("/swagger/v1/swagger.json");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // Only checks that the path appears in the document text.
            Assert.Contains("/WeatherForecast", await response.Content.ReadAsStringAsync());
        }
    }
}
