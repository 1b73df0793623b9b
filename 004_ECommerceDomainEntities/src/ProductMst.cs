/*
 * Product record with SKU, slug, prices, weight, SEO text and the ids of its category and brand;
 * it holds values only and carries no rules.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

/// <summary>
/// Product record with prices, category and brand.
/// </summary>
public class ProductMst : BaseEntity
{
    public long    PrdId           { get; set; }
    public string  SKU             { get; set; } = string.Empty;
    public string  PrdName         { get; set; } = string.Empty;
    public string  Slug            { get; set; } = string.Empty;
    public string  PrdDescription  { get; set; } = string.Empty;
    /// <summary>
    /// Price, CompareAtPrice and CostPrice are independent decimals; nothing here requires any
    /// order between them.
    /// </summary>
    public decimal Price           { get; set; }
    public decimal CompareAtPrice  { get; set; }
    public decimal CostPrice       { get; set; }
    public long    CategoryId      { get; set; }
    public long    BrandId         { get; set; }
    public decimal PrdWeight       { get; set; }
    public bool    IsFeatured      { get; set; }
    public string  MetaTitle       { get; set; } = string.Empty;
    public string  MetaDescription { get; set; } = string.Empty;

    public ProductMst() { }
}
