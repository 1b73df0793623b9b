/*
 * Sends payloads by POST through a factory-made HttpClient carrying a Basic Authorization header,
 * then deserializes the response body into the caller's type using web defaults.
 */
using System;
using Ecommerce.Api.Interfaces;

namespace Ecommerce.Api.Services
{
    using System.Net.Http;
    using System.Text;
    using System.Text.Json;
    using System.Threading.Tasks;

    public class SolneniaApiService : ISolneniaApiService
    {
        private readonly IHttpClientFactory _httpClientFactory;

        private const string BaseUrl = "https://commerce-demo.example/3.0/";

        public SolneniaApiService(IHttpClientFactory httpClientFactory) => _httpClientFactory = httpClientFactory;

        // Client object implements the requisite headers
        private HttpClient Client
        {
            get
            {
                // Each access of Client creates a new client while the factory pools the handlers
                // underneath, so headers set here stay on this instance only.
                var client = _httpClientFactory.CreateClient();
                string apiKey = "yourlogin@yourcompany:yourpassword";
                client.DefaultRequestHeaders.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(apiKey)));
                return client;
            }
        }

        public async Task<T> Post<T>(string url, object payload)
        {
            // The payload's own ToString result becomes the body, so callers pass an object whose
            // ToString yields JSON; error responses are read like any other.
            var response = await Client.PostAsync(url, new StringContent(((dynamic)payload).ToString(), Encoding.UTF8, "application/json"));

            var final = await response.Content.ReadAsStringAsync();

            // Web defaults match property names case-insensitively, so {"id":5} fills an Id
            // property.
            return JsonSerializer.Deserialize<T>(final, JsonSerializerOptions.Web);
        }
    }
}
