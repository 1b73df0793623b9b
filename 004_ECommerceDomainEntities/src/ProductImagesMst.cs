using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

/// <summary>
/// Image of a product, stored as a public path.
/// </summary>
public class ProductImagesMst : BaseEntity
{
    public long   PrdImgId  { get; set; }
    public long   PrdId     { get; set; }
    public string ImagePath { get; set; } = string.Empty;
    public string AltText   { get; set; } = string.Empty;
    public int    SortOrder { get; set; }
    public bool   IsPrimary { get; set; }

    public ProductImagesMst() { }
}
