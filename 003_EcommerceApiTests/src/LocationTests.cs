/*
 * Tests countries, states and cities over HTTP, and addresses through commands and queries sent to
 * the IMediator from the server's services. The HTTP tests share three helpers: Send requires
 * status 200 and returns the JSON answer, Create also requires success true and reads the new id,
 * and Ids lists the ids on a route. An update or delete of an unknown id is expected to answer 200
 * with success false, while a read of an unknown id answers 404. The last test points an API
 * service's outgoing HTTP calls at the in-memory server and checks that the country it posts is
 * stored.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using Ecommerce.Api.Interfaces;
using ECommerce.Application.AddressMst.Commands;
using ECommerce.Application.AddressMst.Queries.AddressMst;
using ECommerce.Application.Common;
using ECommerce.Application.Entities.CountryMst.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Ecommerce.Api.Tests
{
    /// <summary>Countries, states and cities over HTTP; addresses through the program's IMediator.</summary>
    [Collection("Api")]
    public class LocationTests(ApiFactory factory)
    {
        private readonly HttpClient _client = factory.CreateClient();

        [Theory]
        [InlineData("country-mst", "countryId", "countryName")]
        [InlineData("state-mst", "stateId", "stateName")]
        [InlineData("city-mst", "cityId", "cityName")]
        public async Task CreateReadUpdateDelete(string area, string idField, string nameField)
        {
            string route = $"/api/{area}";
            // Each name is a fresh 12-character Guid prefix, so reads and list checks cannot match
            // rows from other tests.
            string first = Unique(), second = Unique(), renamed = Unique();
            long kept = await Create(route, idField, new JsonObject { [nameField] = first });
            long dropped = await Create(route, idField, new JsonObject { [nameField] = second });

            Assert.Equal(first, (string?)(await _client.GetFromJsonAsync<JsonObject>($"{route}/{kept}"))![nameField]);
            Assert.Contains(dropped, await Ids(route, idField));

            // The first row is renamed and the second deleted; the checks then expect the new
            // name, the deleted id missing from the list and a 404 when it is read.
            var update = await Send(HttpMethod.Put, route, new { id = kept, entity = new JsonObject { [nameField] = renamed } });
            var delete = await Send(HttpMethod.Delete, route, new { id = dropped });

            Assert.True((bool)update["success"]!);
            Assert.True((bool)delete["success"]!);
            Assert.Equal(renamed, (string?)(await _client.GetFromJsonAsync<JsonObject>($"{route}/{kept}"))![nameField]);
            var ids = await Ids(route, idField);
            Assert.Contains(kept, ids);
            Assert.DoesNotContain(dropped, ids);
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"{route}/{dropped}")).StatusCode);
        }

        [Fact]
        public async Task City_CreateRevivesSoftDeletedCityOfSameNameAndState()
        {
            // No state row is created here; the test only needs the same name and state sent
            // twice.
            var city = new JsonObject { ["cityName"] = Unique(), ["stateId"] = 7 };
            long id = await Create("/api/city-mst", "cityId", city);
            await Send(HttpMethod.Delete, "/api/city-mst", new { id });

            // Creating the same name and state after the delete must return the original id and
            // list it again, so the delete keeps the row and a repeat create revives it.
            Assert.Equal(id, await Create("/api/city-mst", "cityId", JsonNode.Parse(city.ToJsonString())!.AsObject()));
            Assert.Contains(id, await Ids("/api/city-mst", "cityId"));
        }

        [Theory]
        [InlineData("country-mst")]
        [InlineData("state-mst")]
        [InlineData("city-mst")]
        public async Task ErrorPaths(string area)
        {
            string route = $"/api/{area}";
            // An empty object has no entity, and the 400 answer must name Entity in its errors.
            var invalid = await _client.PostAsJsonAsync(route, new { });
            Assert.Equal(HttpStatusCode.BadRequest, invalid.StatusCode);
            Assert.True((await invalid.Content.ReadFromJsonAsync<JsonObject>())!["errors"]!.AsObject().ContainsKey("Entity"));

            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"{route}/{long.MaxValue}")).StatusCode);
            // Unknown ids on update and delete still pass Send's 200 check; only success false
            // reports the miss.
            var update = await Send(HttpMethod.Put, route, new { id = long.MaxValue, entity = new { } });
            var delete = await Send(HttpMethod.Delete, route, new { id = long.MaxValue });
            Assert.False((bool)update["success"]!);
            Assert.False((bool)delete["success"]!);
        }

        [Fact]
        public async Task Address_CreateReadUpdateDeleteThroughMediator()
        {
            using var scope = factory.Services.CreateScope();
            var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();
            // Only the first address has a user id, and the second sets just its first line; both
            // are expected to be created.
            long kept = (await mediator.Send(new CreateAddressMstCommand(new AddressMst { AddressLine1 = "1 First St", UserId = 5 }))).AffectedIdentifier.AddressId;
            long dropped = (await mediator.Send(new CreateAddressMstCommand(new AddressMst { AddressLine1 = "2 Second St" }))).AffectedIdentifier.AddressId;

            Assert.Equal("1 First St", (await mediator.Send(new GetAddressMstByIdQuery(kept)))!.AddressLine1);
            Assert.Contains(await mediator.Send(new GetAddressMstsQuery()), address => address.AddressId == dropped);

            Assert.True((await mediator.Send(new UpdateAddressMstCommand(kept, new AddressMst { AddressLine1 = "3 Third St", PostalCode = "12345" }))).Success);
            Assert.True((await mediator.Send(new DeleteAddressMstCommand(dropped))).Success);

            var updated = await mediator.Send(new GetAddressMstByIdQuery(kept));
            Assert.Equal(("3 Third St", "12345"), (updated!.AddressLine1, updated.PostalCode));
            // Through the mediator, a deleted or unknown address reads as null rather than as a
            // 404.
            Assert.Null(await mediator.Send(new GetAddressMstByIdQuery(dropped)));
            Assert.DoesNotContain(await mediator.Send(new GetAddressMstsQuery()), address => address.AddressId == dropped);
        }

        [Fact]
        public async Task Address_ErrorPaths()
        {
            using var scope = factory.Services.CreateScope();
            var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();

            // A null entity is expected to throw ValidationException, with a failure on the Entity
            // property.
            var invalid = await Assert.ThrowsAsync<ValidationException>(() => mediator.Send(new CreateAddressMstCommand(null!)));
            Assert.Contains(invalid.Errors, failure => failure.PropertyName == "Entity");
            Assert.Null(await mediator.Send(new GetAddressMstByIdQuery(long.MaxValue)));
            Assert.False((await mediator.Send(new UpdateAddressMstCommand(long.MaxValue, new AddressMst()))).Success);
            Assert.False((await mediator.Send(new DeleteAddressMstCommand(long.MaxValue))).Success);
        }

        [Fact]
        public async Task SolneniaApiService_PostsCountryToTheProgram()
        {
            // The derived host sends every HttpClient it creates through the factory's in-memory
            // server handler, so the service's POST reaches the program under test instead of the
            // network. The await using statement disposes that host at the end.
            await using var host = factory.WithWebHostBuilder(builder => builder.ConfigureTestServices(services =>
                services.ConfigureHttpClientDefaults(client => client.ConfigurePrimaryHttpMessageHandler(() => factory.Server.CreateHandler()))));
            var service = host.Services.GetRequiredService<ISolneniaApiService>();
            string name = Unique();

            // The URL is absolute, built from the server's base address, and the body keeps
            // JsonSerializer's default PascalCase names, such as Entity. The stored country is
            // then read back over the normal client.
            var result = await service.Post<CommandResult<CountryMstResponse>>(
                new Uri(factory.Server.BaseAddress, "api/country-mst").ToString(),
                JsonSerializer.Serialize(new { Entity = new CountryMst { CountryCode = "SN", CountryName = name } }));

            Assert.True(result.Success);
            var stored = await _client.GetFromJsonAsync<CountryMstResponse>($"/api/country-mst/{result.AffectedIdentifier.CountryId}");
            Assert.Equal(name, stored!.CountryName);
        }

        private static string Unique() => Guid.NewGuid().ToString("N")[..12];

        private async Task<long> Create(string route, string idField, JsonObject entity)
        {
            var result = await Send(HttpMethod.Post, route, new { entity });
            Assert.True((bool)result["success"]!);
            return (long)result["affectedIdentifier"]![idField]!;
        }

        private async Task<JsonObject> Send(HttpMethod method, string route, object body)
        {
            var response = await _client.SendAsync(new HttpRequestMessage(method, route) { Content = JsonContent.Create(body) });
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return (await response.Content.ReadFromJsonAsync<JsonObject>())!;
        }

        /// <summary>
        /// Every listed row must carry idField as an integer, or the cast throws.
        /// </summary>
        private async Task<List<long>> Ids(string route, string idField) =>
            (await _client.GetFromJsonAsync<JsonArray>(route))!.Select(item => (long)item![idField]!).ToList();
    }
}
