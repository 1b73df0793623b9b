/*
 * State lookup row with a code and a name, tied to its country through CountryId as a plain id.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

/// <summary>
/// State lookup within a country.
/// </summary>
public class StateMst : BaseEntity
{
    public long   StateId   { get; set; }
    public string StateCode { get; set; } = string.Empty;
    public string StateName { get; set; } = string.Empty;
    public long   CountryId { get; set; }

    public StateMst() { }
}
