namespace ECommerce.Application.AttributeOptionsMst.Response;

/// <summary>
/// Only AttOptionId is set by the constructor; unset members stay 0, false or empty.
/// </summary>
public sealed record AttributeOptionsMstResponse(long AttOptionId)
{
    public long AttributeId { get; init; }
    public string AttOptionValue { get; init; } = string.Empty;
    public string Slug { get; init; } = string.Empty;
    public bool IsActive { get; init; }
}
