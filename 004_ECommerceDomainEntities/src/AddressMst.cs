/*
 * Holds one postal address of a user, linked by UserId, with city, state and country kept as ids
 * rather than names. IsDefault is a plain flag, and nothing here limits a user to one default.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

/// <summary>
/// Postal address of a user.
/// </summary>
public class AddressMst : BaseEntity
{
    public long   AddressId    { get; set; }
    public long   UserId       { get; set; }
    public string AddressType  { get; set; } = string.Empty;
    public string AddressLine1 { get; set; } = string.Empty;
    public string AddressLine2 { get; set; } = string.Empty;
    public long   CityId       { get; set; }
    public long   StateId      { get; set; }
    public string PostalCode   { get; set; } = string.Empty;
    public long   CountryId    { get; set; }
    public bool   IsDefault    { get; set; }

    public AddressMst() { }
}
