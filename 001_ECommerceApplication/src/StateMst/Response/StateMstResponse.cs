namespace ECommerce.Application.StateMst.Response;

/// <summary>
/// Only StateId is set by the constructor; unset members stay 0, false or empty.
/// </summary>
public sealed record StateMstResponse(long StateId)
{
    public long CountryId { get; init; }
    public string StateCode { get; init; } = string.Empty;
    public string StateName { get; init; } = string.Empty;
    public bool IsActive { get; init; }
}
