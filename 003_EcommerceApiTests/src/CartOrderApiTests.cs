using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Xunit;

namespace Ecommerce.Api.Tests
{
    [Collection("Api")]
    public class CartOrderApiTests(ApiFactory factory)
    {
        private readonly HttpClient _client = factory.CreateClient();

        [Theory]
        [InlineData("api/cart-mst", "cartId", """{"userId":7,"sessionId":"s1","expiresAt":"2030-01-01T00:00:00Z"}""", "expiresAt", "\"2031-06-01T08:30:00Z\"")]
        [InlineData("api/cart-item-mst", "cItemId", """{"cartId":1,"prdId":2,"varId":3,"qty":4,"price":9.99}""", "qty", "6")]
        [InlineData("api/inventory-mst", "inventoryId", """{"prdId":2,"varId":3,"quantity":10,"warehouseLocation":"A1"}""", "warehouseLocation", "\"B2\"")]
        [InlineData("api/review-mst", "rvuId", """{"prdId":2,"userId":7,"rating":4,"title":"Good","comment":"ok"}""", "rating", "5")]
        [InlineData("api/order-mst", "odrId", """{"userId":7,"orderNumber":"ORD-1","orderStatusId":1,"subTotal":100,"totalAmount":110,"currency":"EUR"}""", "totalAmount", "120")]
        [InlineData("api/order-details", "odrDtlId", """{"odrId":1,"prdId":2,"prdName":"Shirt","varId":3,"varName":"M","sku":"SH-M","qty":2,"unitPrice":10,"totalPrice":20}""", "varName", "\"L\"")]
        [InlineData("api/order-status-mst", "orderStatusId", """{"statusCode":"NEW","statusName":"New"}""", "statusName", "\"Newly placed\"")]
        public async Task Job_CreatesReadsListsUpdatesAndDeletes(string route, string idName, string entity, string field, string changed)
        {
            long first = await Create(route, idName, entity);
            long second = await Create(route, idName, entity);

            var read = await _client.GetFromJsonAsync<JsonObject>($"{route}/{first}");
            Assert.Equal(JsonNode.Parse(entity)![field]!.ToJsonString(), read![field]!.ToJsonString());
            Assert.Contains(second, await ListedIds(route, idName));

            var update = JsonNode.Parse(entity)!.AsObject();
            update[field] = JsonNode.Parse(changed);
            Assert.True(await Send(HttpMethod.Put, route, new JsonObject { ["id"] = first, ["entity"] = update }));
            read = await _client.GetFromJsonAsync<JsonObject>($"{route}/{first}");
            Assert.Equal(JsonNode.Parse(changed)!.ToJsonString(), read![field]!.ToJsonString());

            Assert.True(await Send(HttpMethod.Delete, route, new JsonObject { ["id"] = first }));
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"{route}/{first}")).StatusCode);
            Assert.DoesNotContain(first, await ListedIds(route, idName));
            Assert.Contains(second, await ListedIds(route, idName));
        }

        [Theory]
        [InlineData("api/cart-mst")]
        [InlineData("api/cart-item-mst")]
        [InlineData("api/inventory-mst")]
        [InlineData("api/review-mst")]
        [InlineData("api/order-mst")]
        [InlineData("api/order-details")]
        [InlineData("api/order-status-mst")]
        public async Task UnknownId_NotFoundAndFailedResults(string route)
        {
            const long unknown = long.MaxValue;

            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"{route}/{unknown}")).StatusCode);
            Assert.False(await Send(HttpMethod.Put, route, new JsonObject { ["id"] = unknown, ["entity"] = new JsonObject() }));
            Assert.False(await Send(HttpMethod.Delete, route, new JsonObject { ["id"] = unknown }));
        }

        [Fact]
        public async Task InvalidInput_Answers400NamingTheField()
        {
            var missingEntity = await _client.PostAsJsonAsync("api/order-status-mst", new JsonObject());
            var zeroId = await _client.PutAsJsonAsync("api/order-mst", new JsonObject { ["id"] = 0, ["entity"] = new JsonObject() });
            var zeroGet = await _client.GetAsync("api/cart-item-mst/0");

            Assert.Equal(HttpStatusCode.BadRequest, missingEntity.StatusCode);
            Assert.NotNull((await missingEntity.Content.ReadFromJsonAsync<JsonObject>())!["errors"]!["Entity"]);
            Assert.Equal(HttpStatusCode.BadRequest, zeroId.StatusCode);
            Assert.NotNull((await zeroId.Content.ReadFromJsonAsync<JsonObject>())!["errors"]!["Id"]);
            Assert.Equal(HttpStatusCode.BadRequest, zeroGet.StatusCode);
            Assert.NotNull((await zeroGet.Content.ReadFromJsonAsync<JsonObject>())!["errors"]!["CItemId"]);
        }

        private async Task<long> Create(string route, string idName, string entity)
        {
            var response = await _client.PostAsJsonAsync(route, new JsonObject { ["entity"] = JsonNode.Parse(entity) });
            response.EnsureSuccessStatusCode();
            var result = (await response.Content.ReadFromJsonAsync<JsonObject>())!;
            Assert.True(result["success"]!.GetValue<bool>());
            return result["affectedIdentifier"]![idName]!.GetValue<long>();
        }

        private async Task<List<long>> ListedIds(string route, string idName) =>
            (await _client.GetFromJsonAsync<JsonArray>(route))!.Select(item => item![idName]!.GetValue<long>()).ToList();

        private async Task<bool> Send(HttpMethod method, string route, JsonObject body)
        {
            var response = await _client.SendAsync(new HttpRequestMessage(method, route) { Content = JsonContent.Create(body) });
            response.EnsureSuccessStatusCode();
            return (await response.Content.ReadFromJsonAsync<JsonObject>())!["success"]!.GetValue<bool>();
        }
    }
}
