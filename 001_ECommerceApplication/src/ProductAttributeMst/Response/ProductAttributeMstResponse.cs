namespace ECommerce.Application.ProductAttributeMst.Response;

/// <summary>
/// Only AttributeId is set by the constructor; unset members stay false or empty.
/// </summary>
public sealed record ProductAttributeMstResponse(long AttributeId)
{
    public string AttributeName { get; init; } = string.Empty;
    public string Slug { get; init; } = string.Empty;
    public bool IsActive { get; init; }
}
