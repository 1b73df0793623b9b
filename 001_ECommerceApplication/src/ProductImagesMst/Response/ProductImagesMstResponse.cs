/*
 * A product image read model: only PrdImgId goes through the constructor, and the rest default to
 * 0, empty strings or false.
 */
namespace ECommerce.Application.ProductImagesMst.Response;

public sealed record ProductImagesMstResponse(long PrdImgId)
{
    public long PrdId { get; init; }
    public string ImagePath { get; init; } = string.Empty;
    public string AltText { get; init; } = string.Empty;
    public int SortOrder { get; init; }
    public bool IsPrimary { get; init; }
    public bool IsActive { get; init; }
}
