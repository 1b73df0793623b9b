/*
 * Defines the product data returned to callers and maps a product entity onto it. The record
 * carries PrdId as its one positional value and every other field as an init-only property, so
 * ToResponse builds it with the constructor plus an object initializer copying each entity field.
 */
using ECommerce.Domain.Entities;

namespace ECommerce.Application.ProductMst.Response;

public sealed record ProductMstResponse(
    long PrdId
)
{
    /// <summary>
    /// String properties default to an empty string, so a response built without setting them holds
    /// empty text rather than null.
    /// </summary>
    public string SKU { get; init; } = string.Empty;
    public string PrdName { get; init; } = string.Empty;
    public string Slug { get; init; } = string.Empty;
    public string PrdDescription { get; init; } = string.Empty;
    public decimal Price { get; init; }
    public decimal CompareAtPrice { get; init; }
    public decimal CostPrice { get; init; }
    public long CategoryId { get; init; }
    public long BrandId { get; init; }
    public decimal PrdWeight { get; init; }
    public bool IsFeatured { get; init; }
    /// <summary>
    /// Because these are init-only, a caller holding a mapped response can fill them through a with
    /// expression, which yields a new record.
    /// </summary>
    public string CategoryName { get; init; } = string.Empty;
    public string BrandName { get; init; } = string.Empty;
    public string MetaTitle { get; init; } = string.Empty;
    public string MetaDescription { get; init; } = string.Empty;
    public bool IsActive { get; init; }
}

public static class ProductMstResponseExtensions
{
    /// <summary>
    /// Maps the entity's own fields; CategoryName and BrandName are left empty.
    /// </summary>
    public static ProductMstResponse ToResponse(this Domain.Entities.ProductMst entity) => new(entity.PrdId)
    {
        SKU = entity.SKU,
        PrdName = entity.PrdName,
        Slug = entity.Slug,
        PrdDescription = entity.PrdDescription,
        Price = entity.Price,
        CompareAtPrice = entity.CompareAtPrice,
        CostPrice = entity.CostPrice,
        CategoryId = entity.CategoryId,
        BrandId = entity.BrandId,
        PrdWeight = entity.PrdWeight,
        IsFeatured = entity.IsFeatured,
        MetaTitle = entity.MetaTitle,
        MetaDescription = entity.MetaDescription,
        IsActive = entity.IsActive
    };
}
