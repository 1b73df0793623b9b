namespace ECommerce.Application.ProductCategoryMst.Response;

/// <summary>
/// Data-transfer object returned by product-category-master queries.
/// </summary>
public sealed record ProductCategoryMstResponse(
    string  Identifier
)
{
    /// <summary>
    /// These are not constructor parameters, so any left unset read as 0 or false.
    /// </summary>
    public long PrdId { get; init; }
    public long CategoryId { get; init; }
    public bool IsPrimary { get; init; }
    public bool IsActive { get; init; }
}
