/*
 * Immutable city result: CityId is given through the constructor, and the other fields are set
 * through init setters.
 */
using ECommerce.Application.Common;

namespace ECommerce.Application.CityMst.Response;

public sealed record CityMstResponse(long CityId)
{
    public long StateId { get; init; }
    public long CountryId { get; init; }
    /// <summary>
    /// Defaults to an empty string, so an unset name is never null.
    /// </summary>
    public string CityName { get; init; } = string.Empty;
    public bool IsActive { get; init; }
}
