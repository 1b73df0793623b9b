using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using ECommerce.Application.AttributeMst.Response;
using ECommerce.Application.AttributeOptionsMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.ProductAttributeMst.Response;
using ECommerce.Application.VariantMst.Response;
using ECommerce.Application.VariantOptionMst.Response;
using Xunit;

namespace Ecommerce.Api.Tests
{
    [Collection("Api")]
    public class AttributeVariantApiTests(ApiFactory factory)
    {
        private readonly HttpClient _client = factory.CreateClient();

        private static string Unique() => Guid.NewGuid().ToString("N")[..8];

        private async Task<CommandResult<T>> Send<T>(HttpMethod method, string url, object body)
        {
            var response = await _client.SendAsync(new HttpRequestMessage(method, url) { Content = JsonContent.Create(body) });
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var result = (await response.Content.ReadFromJsonAsync<CommandResult<T>>())!;
            Assert.True(result.Success, result.Message);
            return result;
        }

        private Task<HttpResponseMessage> Post(string url, object body) => _client.PostAsJsonAsync(url, body);

        private async Task<long> CreateAttribute(string slug) =>
            (await Send<AttributeMstResponse>(HttpMethod.Post, "/api/attribute-mst", new { entity = new { attributeName = "Attr " + slug, slug } })).AffectedIdentifier.AttributeId;

        private async Task<long> CreateVariant(string sku) =>
            (await Send<VariantMstResponse>(HttpMethod.Post, "/api/variant-mst", new { entity = new { prdId = 1, varSKU = sku, varName = "Var " + sku, varPrice = 9.5m, varStockQty = 3 } })).AffectedIdentifier.VarId;

        private async Task<long> CreateVariantOption(long varId, long attributeId, string value) =>
            (await Send<VariantOptionMstResponse>(HttpMethod.Post, "/api/variant-option-mst", new { entity = new { varId, attributeId, optionValue = value } })).AffectedIdentifier.VarOptionId;

        [Fact]
        public async Task Attribute_CreateReadListOptionsUpdateDelete()
        {
            string slug = Unique();
            long first = await CreateAttribute(slug);
            long second = await CreateAttribute(Unique());
            var option = await Send<AttributeOptionsMstResponse>(HttpMethod.Post, "/api/attribute-options-mst", new { entity = new { attributeId = first, attOptionValue = "Red", slug = "red" } });

            var read = await _client.GetFromJsonAsync<AttributeMstResponse>($"/api/attribute-mst/{first}");
            Assert.Equal(slug, read!.Slug);
            var list = await _client.GetFromJsonAsync<List<AttributeMstResponse>>("/api/attribute-mst");
            Assert.Contains(list!, item => item.AttributeId == first);
            Assert.Contains(list!, item => item.AttributeId == second);
            var options = await _client.GetFromJsonAsync<List<AttributeOptionsMstResponse>>($"/api/attribute-mst/{first}/options");
            Assert.Equal(option.AffectedIdentifier.AttOptionId, Assert.Single(options!).AttOptionId);

            await Send<AttributeMstResponse>(HttpMethod.Put, "/api/attribute-mst", new { id = first, entity = new { attributeName = "Renamed " + slug, slug, isActive = true } });
            Assert.Equal("Renamed " + slug, (await _client.GetFromJsonAsync<AttributeMstResponse>($"/api/attribute-mst/{first}"))!.AttributeName);

            await Send<AttributeMstResponse>(HttpMethod.Delete, "/api/attribute-mst", new { id = first });
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"/api/attribute-mst/{first}")).StatusCode);
            // Deleting the attribute also retires its options.
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"/api/attribute-options-mst/{option.AffectedIdentifier.AttOptionId}")).StatusCode);
        }

        [Fact]
        public async Task AttributeOption_CreateReadUpdateDelete()
        {
            long attributeId = await CreateAttribute(Unique());
            long id = (await Send<AttributeOptionsMstResponse>(HttpMethod.Post, "/api/attribute-options-mst", new { entity = new { attributeId, attOptionValue = " Blue ", slug = "blue" } })).AffectedIdentifier.AttOptionId;

            var read = await _client.GetFromJsonAsync<AttributeOptionsMstResponse>($"/api/attribute-options-mst/{id}");
            Assert.Equal("Blue", read!.AttOptionValue);
            Assert.Equal(attributeId, read.AttributeId);

            await Send<AttributeOptionsMstResponse>(HttpMethod.Put, "/api/attribute-options-mst", new { id, entity = new { attributeId, attOptionValue = "Navy", slug = "navy", isActive = true } });
            Assert.Equal("navy", (await _client.GetFromJsonAsync<AttributeOptionsMstResponse>($"/api/attribute-options-mst/{id}"))!.Slug);

            await Send<AttributeOptionsMstResponse>(HttpMethod.Delete, "/api/attribute-options-mst", new { id });
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"/api/attribute-options-mst/{id}")).StatusCode);
        }

        [Fact]
        public async Task ProductAttribute_CreateReadListUpdateOptionValuesDelete()
        {
            string slug = Unique();
            long first = (await Send<ProductAttributeMstResponse>(HttpMethod.Post, "/api/product-attribute-mst", new { entity = new { attributeName = "Colour", slug } })).AffectedIdentifier.AttributeId;
            long second = (await Send<ProductAttributeMstResponse>(HttpMethod.Post, "/api/product-attribute-mst", new { entity = new { attributeName = "Size", slug = Unique() } })).AffectedIdentifier.AttributeId;

            Assert.Equal(slug, (await _client.GetFromJsonAsync<ProductAttributeMstResponse>($"/api/product-attribute-mst/{first}"))!.Slug);
            var list = await _client.GetFromJsonAsync<List<ProductAttributeMstResponse>>("/api/product-attribute-mst");
            Assert.Contains(list!, item => item.AttributeId == first);
            Assert.Contains(list!, item => item.AttributeId == second);

            await Send<ProductAttributeMstResponse>(HttpMethod.Put, "/api/product-attribute-mst", new { id = first, entity = new { attributeName = "Color", slug } });
            Assert.Equal("Color", (await _client.GetFromJsonAsync<ProductAttributeMstResponse>($"/api/product-attribute-mst/{first}"))!.AttributeName);

            await CreateVariantOption(await CreateVariant(Unique()), first, " Crimson ");
            Assert.Contains("Crimson", (await _client.GetFromJsonAsync<List<string>>($"/api/product-attribute-mst/{first}/option-values"))!);

            await Send<ProductAttributeMstResponse>(HttpMethod.Delete, "/api/product-attribute-mst", new { id = first, modifiedBy = 7 });
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"/api/product-attribute-mst/{first}")).StatusCode);
        }

        [Fact]
        public async Task Variant_CreateReadListUpdateDelete()
        {
            string sku = Unique();
            long first = await CreateVariant(sku);
            long second = await CreateVariant(Unique());

            Assert.Equal(sku, (await _client.GetFromJsonAsync<VariantMstResponse>($"/api/variant-mst/{first}"))!.VarSKU);
            var list = await _client.GetFromJsonAsync<List<VariantMstResponse>>("/api/variant-mst");
            Assert.Contains(list!, item => item.VarId == first);
            Assert.Contains(list!, item => item.VarId == second);

            await Send<VariantMstResponse>(HttpMethod.Put, "/api/variant-mst", new { id = first, entity = new { prdId = 1, varSKU = sku, varName = "Large", varPrice = 12m, varStockQty = 8 } });
            var updated = await _client.GetFromJsonAsync<VariantMstResponse>($"/api/variant-mst/{first}");
            Assert.Equal(("Large", 12m, 8), (updated!.VarName, updated.VarPrice, updated.VarStockQty));

            await Send<VariantMstResponse>(HttpMethod.Delete, "/api/variant-mst", new { id = first, modifiedBy = 7 });
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"/api/variant-mst/{first}")).StatusCode);
        }

        [Fact]
        public async Task VariantOption_CreateReadListUpdateDelete()
        {
            long varId = await CreateVariant(Unique());
            long first = await CreateVariantOption(varId, 1, "S");
            long second = await CreateVariantOption(varId, 1, "M");

            Assert.Equal("S", (await _client.GetFromJsonAsync<VariantOptionMstResponse>($"/api/variant-option-mst/{first}"))!.OptionValue);
            var list = await _client.GetFromJsonAsync<List<VariantOptionMstResponse>>("/api/variant-option-mst");
            Assert.Contains(list!, item => item.VarOptionId == first);
            Assert.Contains(list!, item => item.VarOptionId == second);

            await Send<VariantOptionMstResponse>(HttpMethod.Put, "/api/variant-option-mst", new { id = first, entity = new { varId, attributeId = 1, optionValue = "XS" } });
            Assert.Equal("XS", (await _client.GetFromJsonAsync<VariantOptionMstResponse>($"/api/variant-option-mst/{first}"))!.OptionValue);

            await Send<VariantOptionMstResponse>(HttpMethod.Delete, "/api/variant-option-mst", new { id = first, modifiedBy = 7 });
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"/api/variant-option-mst/{first}")).StatusCode);
        }

        [Fact]
        public async Task Rules_SlugsValidationAndUnknownIds()
        {
            string slug = Unique();
            long first = await CreateAttribute(slug);
            long other = await CreateAttribute(Unique());

            var duplicate = await Post("/api/attribute-mst", new { entity = new { attributeName = "Other " + slug, slug } });
            Assert.Equal(HttpStatusCode.BadRequest, duplicate.StatusCode);

            await Send<AttributeOptionsMstResponse>(HttpMethod.Post, "/api/attribute-options-mst", new { entity = new { attributeId = first, attOptionValue = "Small", slug = "small" } });
            var repeated = await Post("/api/attribute-options-mst", new { entity = new { attributeId = first, attOptionValue = "Tiny", slug = "small" } });
            Assert.Equal(HttpStatusCode.BadRequest, repeated.StatusCode);
            await Send<AttributeOptionsMstResponse>(HttpMethod.Post, "/api/attribute-options-mst", new { entity = new { attributeId = other, attOptionValue = "Tiny", slug = "small" } });

            var invalid = await Post("/api/attribute-mst", new { entity = new { attributeName = "", slug = Unique() } });
            Assert.Equal(HttpStatusCode.BadRequest, invalid.StatusCode);
            var errors = (await invalid.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("errors");
            Assert.True(errors.TryGetProperty("Entity.AttributeName", out _));

            foreach (var route in new[] { "attribute-mst", "attribute-options-mst", "product-attribute-mst", "variant-mst", "variant-option-mst" })
            {
                Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"/api/{route}/{long.MaxValue}")).StatusCode);
            }
        }

        [Fact]
        public async Task Writes_WithoutEntityOrWithForeignImagePath_AnswerBadRequestWithReason()
        {
            foreach (var (method, route, body) in new[] { ("POST", "attribute-mst", "{}"), ("PUT", "attribute-mst", "{\"id\":4}"), ("POST", "attribute-options-mst", "{}"), ("PUT", "attribute-options-mst", "{\"id\":1}") })
            {
                var response = await _client.SendAsync(new HttpRequestMessage(new HttpMethod(method), $"/api/{route}") { Content = new StringContent(body, System.Text.Encoding.UTF8, "application/json") });
                Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
                Assert.True((await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("errors").TryGetProperty("Entity", out _));
            }

            var product = await Post("/api/product-mst", new { entity = new { sku = Unique() }, images = new[] { "/uploads/products/1/other.png" }, primaryImageIndex = 0 });
            Assert.Equal(HttpStatusCode.BadRequest, product.StatusCode);
            Assert.Equal("An existing product image is not valid for this product.", (await product.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("detail").GetString());
        }
    }
}
