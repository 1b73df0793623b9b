/*
 * Country lookup row pairing an id with a short code and a display name, with no behaviour of its
 * own.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

/// <summary>
/// Country lookup.
/// </summary>
public class CountryMst : BaseEntity
{
    public long   CountryId   { get; set; }
    public string CountryCode { get; set; } = string.Empty;
    public string CountryName { get; set; } = string.Empty;

    public CountryMst() { }
}
