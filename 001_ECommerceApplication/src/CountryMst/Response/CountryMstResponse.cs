namespace ECommerce.Application.Entities.CountryMst.Response;

/// <summary>
/// Only CountryId is set by the constructor; unset members stay empty or false.
/// </summary>
public sealed record CountryMstResponse(long CountryId)
{
    public string CountryCode { get; init; } = string.Empty;
    public string CountryName { get; init; } = string.Empty;
    public bool IsActive { get; init; }
}
