/*
 * Runs the catalog endpoints end to end through an HTTP client from the shared factory. Each test
 * creates rows with Guid-based names or random product ids, reads them back by id and in lists,
 * updates and deletes them, and then expects a 404. Call sends every request, asserting the status
 * before it parses the JSON body, and Lists checks whether a list contains an id by comparing raw
 * JSON text. The product test first makes real brand, category and attribute rows through
 * CreateBrand, CreateCategory and CreateAttribute. The refusal tests expect 400 problem details
 * that name the offending field.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using ECommerce.Domain.Entities;
using ECommerce.Infrastructure.Data;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Ecommerce.Api.Tests
{
    /// <summary>Brands, categories, products, product images and product categories over HTTP.</summary>
    [Collection("Api")]
    public class CatalogApiTests(ApiFactory factory)
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own client against the
        /// same server.
        /// </summary>
        private readonly HttpClient _client = factory.CreateClient();

        /// <summary>
        /// The status is asserted before the body is parsed, and the body is parsed whatever the
        /// status, so a 404 or 400 checked here must still carry JSON or the read throws.
        /// </summary>
        private async Task<JsonElement> Call(HttpMethod method, string url, object? body = null, HttpStatusCode expected = HttpStatusCode.OK)
        {
            using var response = await _client.SendAsync(new HttpRequestMessage(method, url) { Content = body is null ? null : JsonContent.Create(body) });
            Assert.Equal(expected, response.StatusCode);
            return await response.Content.ReadFromJsonAsync<JsonElement>();
        }

        /// <summary>
        /// Comparing through ToString lets numeric and string ids share one check: a number element
        /// yields its raw text (brandId 42 gives "42"), and a string element yields its unquoted
        /// value, such as "1234567:7".
        /// </summary>
        private static bool Lists(JsonElement list, string key, JsonElement id) =>
            list.EnumerateArray().Any(item => item.GetProperty(key).ToString() == id.ToString());

        /// <summary>
        /// The name doubles as the slug, so callers pass a unique name; the new key comes back
        /// nested under affectedIdentifier.
        /// </summary>
        private async Task<long> CreateBrand(string name) =>
            (await Call(HttpMethod.Post, "/api/brand-mst", new { entity = new { brandName = name, slug = name } })).GetProperty("affectedIdentifier").GetProperty("brandId").GetInt64();

        private async Task<long> CreateCategory(string name) =>
            (await Call(HttpMethod.Post, "/api/category-mst", new { entity = new { name, slug = name } })).GetProperty("affectedIdentifier").GetProperty("id").GetInt64();

        /// <summary>
        /// Attributes are written through the database context in their own scope, not over HTTP.
        /// The Guid suffix keeps each slug distinct, and AttributeId is read after SaveChangesAsync
        /// has filled it.
        /// </summary>
        private async Task<long> CreateAttribute()
        {
            using var scope = factory.Services.CreateScope();
            var context = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
            var attribute = new AttributeMst { AttributeName = "Size", Slug = "size-" + Guid.NewGuid().ToString("N") };
            context.AttributeMsts.Add(attribute);
            await context.SaveChangesAsync();
            return attribute.AttributeId;
        }

        /// <summary>
        /// The payload is the base64 of the UTF-8 text, so "first" becomes
        /// data:image/png;base64,Zmlyc3Q=. The product test later fetches the stored file and
        /// expects that same text back.
        /// </summary>
        private static string DataUrl(string text) => "data:image/png;base64," + Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

        /// <summary>
        /// Price, stock and weight are fixed, so only the SKU and the attribute/value pairs set
        /// variants apart in the uniqueness checks.
        /// </summary>
        private static object Variant(string sku, params (long AttributeId, string Value)[] options) => new
        {
            varSKU = sku, varName = sku, varPrice = 5m, varStockQty = 1, varWeight = 1m,
            options = options.Select(option => new { attributeId = option.AttributeId, optionValue = option.Value }).ToArray()
        };

        [Fact]
        public async Task Brand_CreateReadListUpdateDelete()
        {
            var id = await CreateBrand("brand-" + Guid.NewGuid().ToString("N"));

            Assert.Equal(id, (await Call(HttpMethod.Get, $"/api/brand-mst/{id}")).GetProperty("brandId").GetInt64());
            await Call(HttpMethod.Put, "/api/brand-mst", new { id, entity = new { brandName = "Renamed", slug = "renamed", isActive = true } });
            Assert.Equal("Renamed", (await Call(HttpMethod.Get, $"/api/brand-mst/{id}")).GetProperty("brandName").GetString());
            var idElement = JsonSerializer.SerializeToElement(id);
            Assert.True(Lists(await Call(HttpMethod.Get, "/api/brand-mst"), "brandId", idElement));

            // Delete takes the id in the body rather than in the route. Success must be true, and
            // the row must then vanish from both the list and the read by id.
            Assert.True((await Call(HttpMethod.Delete, "/api/brand-mst", new { id })).GetProperty("success").GetBoolean());
            Assert.False(Lists(await Call(HttpMethod.Get, "/api/brand-mst"), "brandId", idElement));
            await Call(HttpMethod.Get, $"/api/brand-mst/{id}", expected: HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task Category_CreateReadListUpdateDelete()
        {
            var id = await CreateCategory("category-" + Guid.NewGuid().ToString("N"));

            Assert.Equal(id, (await Call(HttpMethod.Get, $"/api/category-mst/{id}")).GetProperty("id").GetInt64());
            // The update sends isActive and sortOrder along with the name, and the read that
            // follows must show both the new name and sortOrder 5.
            await Call(HttpMethod.Put, "/api/category-mst", new { id, entity = new { name = "Renamed", slug = "renamed", isActive = true, sortOrder = 5 } });
            var updated = await Call(HttpMethod.Get, $"/api/category-mst/{id}");
            Assert.Equal(("Renamed", 5), (updated.GetProperty("name").GetString(), updated.GetProperty("sortOrder").GetInt32()));
            var idElement = JsonSerializer.SerializeToElement(id);
            Assert.True(Lists(await Call(HttpMethod.Get, "/api/category-mst"), "id", idElement));

            await Call(HttpMethod.Delete, "/api/category-mst", new { id });
            Assert.False(Lists(await Call(HttpMethod.Get, "/api/category-mst"), "id", idElement));
            await Call(HttpMethod.Get, $"/api/category-mst/{id}", expected: HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task ProductCategory_CreateReadListUpdateDelete()
        {
            // A random id of one million or more makes the product/category pair unlikely to clash
            // with links from earlier runs. No product row is created, yet the link is expected to
            // be accepted.
            var productId = Random.Shared.NextInt64(1_000_000, long.MaxValue);
            var id = (await Call(HttpMethod.Post, "/api/product-category-mst", new { entity = new { prdId = productId, categoryId = 7, isPrimary = true } }))
                .GetProperty("affectedIdentifier").GetProperty("identifier");
            // The link's key comes back as a string that joins the product id and the category id
            // with a colon, for example 1234567:7.
            Assert.Equal($"{productId}:7", id.GetString());

            Assert.True((await Call(HttpMethod.Get, $"/api/product-category-mst/{id}")).GetProperty("isPrimary").GetBoolean());
            Assert.True(Lists(await Call(HttpMethod.Get, "/api/product-category-mst"), "identifier", id));
            // Update and delete send the key as a plain string. The route reads interpolate the
            // JsonElement, whose ToString gives the same unquoted text.
            await Call(HttpMethod.Put, "/api/product-category-mst", new { id = id.GetString(), entity = new { isPrimary = false, isActive = true } });
            Assert.False((await Call(HttpMethod.Get, $"/api/product-category-mst/{id}")).GetProperty("isPrimary").GetBoolean());

            await Call(HttpMethod.Delete, "/api/product-category-mst", new { id = id.GetString() });
            await Call(HttpMethod.Get, $"/api/product-category-mst/{id}", expected: HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task ProductImage_CreateReadListUpdateDelete()
        {
            var productId = Random.Shared.NextInt64(1_000_000, long.MaxValue);
            var id = (await Call(HttpMethod.Post, "/api/product-images-mst", new { entity = new { prdId = productId, imagePath = "/a.png", altText = "a" } }))
                .GetProperty("affectedIdentifier").GetProperty("prdImgId");

            Assert.Equal("/a.png", (await Call(HttpMethod.Get, $"/api/product-images-mst/{id}")).GetProperty("imagePath").GetString());
            // The productId filter keeps images from other tests out of the list.
            Assert.True(Lists(await Call(HttpMethod.Get, $"/api/product-images-mst?productId={productId}"), "prdImgId", id));
            await Call(HttpMethod.Put, "/api/product-images-mst", new { id = id.GetInt64(), entity = new { prdId = productId, imagePath = "/b.png", isActive = true } });
            Assert.Equal("/b.png", (await Call(HttpMethod.Get, $"/api/product-images-mst/{id}")).GetProperty("imagePath").GetString());

            await Call(HttpMethod.Delete, "/api/product-images-mst", new { id = id.GetInt64() });
            await Call(HttpMethod.Get, $"/api/product-images-mst/{id}", expected: HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task Product_WithImagesAndVariants_CreateReadUpdateDelete()
        {
            var name = Guid.NewGuid().ToString("N");
            var brandId = await CreateBrand("brand-" + name);
            var categoryId = await CreateCategory("category-" + name);
            var size = await CreateAttribute();
            var colour = await CreateAttribute();
            // This same entity object is sent again in the update, so the product fields stay as
            // they are and only the image set changes.
            var entity = new { sku = name, prdName = "Boot", slug = name, price = 10m, categoryId, brandId, isActive = true };

            // The product is created together with two base64 images and two variants.
            // primaryImageIndex 1 marks the second image as primary, and each variant carries one
            // size option and one colour option.
            var id = (await Call(HttpMethod.Post, "/api/product-mst", new
            {
                entity,
                images = new[] { DataUrl("first"), DataUrl("second") },
                primaryImageIndex = 1,
                variants = new[] { Variant(name + "-s", (size, "S"), (colour, "Red")), Variant(name + "-m", (size, "M"), (colour, "Red")) }
            })).GetProperty("affectedIdentifier").GetProperty("prdId").GetInt64();

            var product = await Call(HttpMethod.Get, $"/api/product-mst/{id}");
            Assert.Equal("category-" + name, product.GetProperty("categoryName").GetString());
            Assert.Equal("brand-" + name, product.GetProperty("brandName").GetString());
            var variants = await Call(HttpMethod.Get, $"/api/product-mst/{id}/variants");
            Assert.Equal(2, variants.GetArrayLength());
            Assert.Equal(2, variants[0].GetProperty("options").GetArrayLength());

            var images = await Call(HttpMethod.Get, $"/api/product-images-mst?productId={id}");
            Assert.Equal(2, images.GetArrayLength());
            // Reading images[1] relies on the list coming back in upload order, so the second
            // upload, the one marked primary, sits at index 1.
            Assert.True(images[1].GetProperty("isPrimary").GetBoolean());
            var kept = images[1].GetProperty("imagePath").GetString()!;
            Assert.Equal("second", await _client.GetStringAsync(kept));

            // Sending the stored path instead of a data URL keeps that image, and the image left
            // out is expected to be removed, leaving exactly one.
            await Call(HttpMethod.Put, "/api/product-mst", new { id, entity, images = new[] { kept }, primaryImageIndex = 0 });
            images = await Call(HttpMethod.Get, $"/api/product-images-mst?productId={id}");
            Assert.Equal(kept, Assert.Single(images.EnumerateArray()).GetProperty("imagePath").GetString());

            await Call(HttpMethod.Delete, "/api/product-mst", new { id });
            await Call(HttpMethod.Get, $"/api/product-mst/{id}", expected: HttpStatusCode.NotFound);
            Assert.False(Lists(await Call(HttpMethod.Get, "/api/product-mst"), "prdId", JsonSerializer.SerializeToElement(id)));
        }

        [Fact]
        public async Task Catalog_RefusesInvalidInputAndUnknownIds()
        {
            // Id 0 must be refused, and the errors object must include an Id entry.
            var problem = await Call(HttpMethod.Put, "/api/category-mst", new { id = 0, entity = new { name = "x" } }, HttpStatusCode.BadRequest);
            Assert.True(problem.GetProperty("errors").TryGetProperty("Id", out _));
            await Call(HttpMethod.Get, $"/api/product-mst/{long.MaxValue}", expected: HttpStatusCode.NotFound);
            await Call(HttpMethod.Get, $"/api/brand-mst/{long.MaxValue}", expected: HttpStatusCode.NotFound);
        }

        [Theory]
        [InlineData("same", "SAME", "S", "M", "Variant SKUs must be unique.")]
        [InlineData("one", "two", "S", " s", "Variant combinations must be unique.")]
        public async Task Product_RefusesRepeatedSkuOrCombination(string firstSku, string secondSku, string firstValue, string secondValue, string message)
        {
            // The first case differs only by letter case in the SKU. The second differs only by
            // case and a leading space in the option value. Both are expected to count as repeats
            // and to be reported under Variants.
            var size = await CreateAttribute();
            var problem = await Call(HttpMethod.Post, "/api/product-mst", new
            {
                entity = new { sku = Guid.NewGuid().ToString("N") },
                variants = new[] { Variant(firstSku, (size, firstValue)), Variant(secondSku, (size, secondValue)) }
            }, HttpStatusCode.BadRequest);

            Assert.Contains(message, problem.GetProperty("errors").GetProperty("Variants").EnumerateArray().Select(error => error.GetString()));
        }

        [Fact]
        public async Task Product_RefusesImageThatIsNoValidDataUrl_AndKeepsNoProduct()
        {
            var sku = Guid.NewGuid().ToString("N");
            // The second image is not valid base64. The request must fail with an Images error
            // even though the first image is valid, and the list check then confirms that no
            // product with this SKU was kept.
            var problem = await Call(HttpMethod.Post, "/api/product-mst", new
            {
                entity = new { sku },
                images = new[] { DataUrl("fine"), "data:image/png;base64,%%%" },
                primaryImageIndex = 0
            }, HttpStatusCode.BadRequest);

            Assert.True(problem.GetProperty("errors").TryGetProperty("Images", out _));
            Assert.DoesNotContain((await Call(HttpMethod.Get, "/api/product-mst")).EnumerateArray(), product => product.GetProperty("sku").GetString() == sku);
        }
    }
}
