/*
 * Declares an empty class with no members and no BaseEntity base.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class CityStateCountry
{

}
