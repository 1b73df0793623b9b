/*
 * Runs the coupon and payment endpoints through a create, read, list, update and delete cycle
 * built from two helpers. Lifecycle handles rows with numeric ids, and LinkLifecycle handles link
 * rows keyed by a colon-joined string. Both send their writes through Command, which requires a
 * 2xx status and success true, then returns the affectedIdentifier object. Tests supply a factory
 * for the entity body and check the row the helper returns, such as a time value coming back
 * unchanged. A theory checks that a missing entity, an unknown id and a badly formed link id each
 * get the expected status and error field.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using ECommerce.Infrastructure.Data;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Ecommerce.Api.Tests
{
    /// <summary>
    /// Tests in the Api collection run one after another rather than in parallel.
    /// </summary>
    [Collection("Api")]
    public class CouponPaymentApiTests(ApiFactory factory)
    {
        private readonly HttpClient _client = factory.CreateClient();

        [Fact]
        public async Task Coupon_CreateReadListUpdateDelete()
        {
            var read = await Lifecycle("/api/coupon-mst", "couponId", "couponCode", code => new JsonObject
            {
                ["couponCode"] = code, ["discountType"] = "percent", ["discountValue"] = 10,
                ["startsOn"] = "2025-01-01T00:00:00Z", ["expiresOn"] = "2025-12-31T00:00:00"
            });

            // The start time sent with a trailing Z must come back in exactly that text form.
            Assert.Equal("2025-01-01T00:00:00Z", (string?)read["startsOn"]);
        }

        [Fact]
        public async Task Payment_CreateReadListUpdateDelete()
        {
            var read = await Lifecycle("/api/payment-mst", "pmtId", "transactionId", transaction => new JsonObject
            {
                ["odrId"] = 9, ["pmtMethodId"] = 1, ["amount"] = 42.5, ["transactionId"] = transaction,
                ["currency"] = "EUR", ["pmtStatus"] = "Paid", ["pmtDate"] = "2025-03-01T10:00:00Z"
            });

            Assert.Equal("2025-03-01T10:00:00Z", (string?)read["pmtDate"]);
            // The update keeps when the first payment was created: it still predates the second.
            string text = (string)read["transactionId"]!;
            // Lifecycle has already deleted the first payment, but the lookup below still needs
            // its row, so the test relies on the delete leaving the row in the table. The Guid
            // prefix matches only this test's two payments, so ToDictionary meets no duplicate
            // keys.
            using var scope = factory.Services.CreateScope();
            var createdOn = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().PaymentMsts
                .Where(payment => payment.TransactionId.StartsWith(text)).ToDictionary(payment => payment.TransactionId, payment => payment.CreatedOn);
            Assert.True(createdOn[text + "u"] < createdOn[text + "b"]);
        }

        [Fact]
        public async Task PaymentType_CreateReadListUpdateDelete() =>
            await Lifecycle("/api/payment-type-mst", "pmtTypeId", "paymentCode", code => new JsonObject
            {
                ["paymentCode"] = code, ["paymentName"] = "Card"
            });

        [Fact]
        public async Task CouponCategory_CreateReadListUpdateDelete() =>
            await LinkLifecycle("/api/coupon-category-mst", (coupon, category) => new JsonObject { ["couponId"] = coupon, ["categoryId"] = category }, new JsonObject());

        [Fact]
        public async Task CouponOrder_CreateReadListUpdateDelete()
        {
            var updated = await LinkLifecycle("/api/coupon-order-mst", (coupon, order) => new JsonObject
            {
                ["couponId"] = coupon, ["odrId"] = order, ["appliedAmount"] = 5.5, ["appliedOn"] = "2025-03-01T10:00:00Z"
            }, new JsonObject { ["appliedAmount"] = 7.25, ["appliedOn"] = "2025-03-02T10:00:00Z" });

            Assert.Equal(7.25m, (decimal)updated["appliedAmount"]!);
            Assert.Equal("2025-03-02T10:00:00Z", (string?)updated["appliedOn"]);
        }

        [Fact]
        public async Task CouponProduct_CreateReadListUpdateDelete() =>
            await LinkLifecycle("/api/coupon-product-mst", (coupon, product) => new JsonObject { ["couponId"] = coupon, ["prdId"] = product }, new JsonObject());

        [Theory]
        [InlineData("POST", "/api/coupon-mst", "{}", HttpStatusCode.BadRequest, "Entity")]
        [InlineData("GET", "/api/payment-mst/987654321", null, HttpStatusCode.NotFound, null)]
        [InlineData("GET", "/api/coupon-order-mst/12", null, HttpStatusCode.BadRequest, "Id")]
        public async Task Errors_AnswerAsProblemDetails(string method, string url, string? body, HttpStatusCode status, string? field)
        {
            var request = new HttpRequestMessage(new HttpMethod(method), url);
            if (body is not null)
            {
                // A raw string body lets the test send {} with no entity field at all.
                request.Content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
            }

            var response = await _client.SendAsync(request);

            Assert.Equal(status, response.StatusCode);
            if (field is not null)
            {
                Assert.NotNull((await response.Content.ReadFromJsonAsync<JsonObject>())!["errors"]![field]);
            }
        }

        /// <summary>
        /// Creates two rows, reads the first by id and both in the list, updates the first's text
        /// field, deletes it and checks the list and the read by id drop it. Returns the first row as read after create.
        /// </summary>
        private async Task<JsonObject> Lifecycle(string route, string key, string field, Func<string, JsonObject> entity)
        {
            // Ten hex digits of a Guid make the text unique; the second row adds a "b" suffix and
            // the update a "u" suffix, so all three values differ.
            string text = Guid.NewGuid().ToString("N")[..10];
            long first = (long)(await Command(HttpMethod.Post, route, new JsonObject { ["entity"] = entity(text) }))[key]!;
            long second = (long)(await Command(HttpMethod.Post, route, new JsonObject { ["entity"] = entity(text + "b") }))[key]!;

            var read = (await _client.GetFromJsonAsync<JsonObject>($"{route}/{first}"))!;
            Assert.Equal(text, (string?)read[field]);
            // Every listed row must carry the key as an integer, or the cast throws.
            var ids = (await _client.GetFromJsonAsync<JsonArray>(route))!.Select(row => (long)row![key]!).ToList();
            Assert.Contains(first, ids);
            Assert.Contains(second, ids);

            await Command(HttpMethod.Put, route, new JsonObject { ["id"] = first, ["entity"] = entity(text + "u") });
            Assert.Equal(text + "u", (string?)(await _client.GetFromJsonAsync<JsonObject>($"{route}/{first}"))![field]);

            await Command(HttpMethod.Delete, route, new JsonObject { ["id"] = first });
            Assert.DoesNotContain(first, (await _client.GetFromJsonAsync<JsonArray>(route))!.Select(row => (long)row![key]!));
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"{route}/{first}")).StatusCode);
            return read;
        }

        /// <summary>
        /// Creates two links of one coupon, reads the first by its "a:b" id and both in the list,
        /// updates and deletes the first. Returns the first link as read after the update.
        /// </summary>
        private async Task<JsonObject> LinkLifecycle(string route, Func<long, long, JsonObject> entity, JsonObject update)
        {
            // Random ids keep clashes with earlier runs unlikely. The second link reuses the
            // coupon with other + 1, and the bound keeps that within int range: other is at most
            // int.MaxValue - 2, so the second id is at most int.MaxValue - 1.
            long coupon = Random.Shared.Next(1, int.MaxValue), other = Random.Shared.Next(1, int.MaxValue - 1);
            string first = (string)(await Command(HttpMethod.Post, route, new JsonObject { ["entity"] = entity(coupon, other) }))["identifier"]!;
            string second = (string)(await Command(HttpMethod.Post, route, new JsonObject { ["entity"] = entity(coupon, other + 1) }))["identifier"]!;
            // Coupon 15 and other 300 must give "15:300"; the second link would then be "15:301".
            Assert.Equal($"{coupon}:{other}", first);

            Assert.Equal(coupon, (long)(await _client.GetFromJsonAsync<JsonObject>($"{route}/{first}"))!["couponId"]!);
            var ids = (await _client.GetFromJsonAsync<JsonArray>(route))!.Select(row => (string)row!["identifier"]!).ToList();
            Assert.Contains(first, ids);
            Assert.Contains(second, ids);

            // The update body holds only the fields to change. Two tests send an empty object, and
            // the coupon-order test sends a new amount and time.
            await Command(HttpMethod.Put, route, new JsonObject { ["id"] = first, ["entity"] = update });
            var updated = (await _client.GetFromJsonAsync<JsonObject>($"{route}/{first}"))!;

            await Command(HttpMethod.Delete, route, new JsonObject { ["id"] = first });
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"{route}/{first}")).StatusCode);
            Assert.DoesNotContain(first, (await _client.GetFromJsonAsync<JsonArray>(route))!.Select(row => (string)row!["identifier"]!));
            return updated;
        }

        /// <summary>Sends a command, checks it succeeded and returns its AffectedIdentifier.</summary>
        private async Task<JsonObject> Command(HttpMethod method, string route, JsonObject body)
        {
            var response = await _client.SendAsync(new HttpRequestMessage(method, route) { Content = JsonContent.Create(body) });
            // A non-2xx status throws before the body is read. A 2xx answer must still report
            // success true, and otherwise its message becomes the failure text.
            response.EnsureSuccessStatusCode();
            var result = (await response.Content.ReadFromJsonAsync<JsonObject>())!;
            Assert.True((bool)result["success"]!, (string?)result["message"]);
            return result["affectedIdentifier"]!.AsObject();
        }
    }
}
