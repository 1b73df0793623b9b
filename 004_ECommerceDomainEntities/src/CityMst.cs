using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

/// <summary>
/// City lookup within a state.
/// </summary>
public class CityMst : BaseEntity
{
    public long   CityId    { get; set; }
    public string CityName  { get; set; } = string.Empty;
    public long   StateId   { get; set; }
    public long   CountryId { get; set; }

    public CityMst() { }
}
