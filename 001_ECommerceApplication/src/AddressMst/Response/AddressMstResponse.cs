namespace ECommerce.Application.AddressMst.Response;

/// <summary>
/// Only AddressId is set by the constructor; unset members stay 0, false or empty.
/// </summary>
public sealed record AddressMstResponse(long AddressId)
{
    public long UserId { get; init; }
    public string AddressType { get; init; } = string.Empty;
    public string AddressLine1 { get; init; } = string.Empty;
    public string AddressLine2 { get; init; } = string.Empty;
    public long CityId { get; init; }
    public long StateId { get; init; }
    public string PostalCode { get; init; } = string.Empty;
    public long CountryId { get; init; }
    public bool IsDefault { get; init; }
    public bool IsActive { get; init; }
}
