/*
 * Holds one selectable value of an attribute, linked through AttributeId, with its own Slug and
 * the BaseEntity audit and status fields.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class AttributeOptionsMst : BaseEntity
{
    public long      AttOptionId     { get; set; }
    public long      AttributeId     { get; set; }
    public string    AttOptionValue  { get; set; } = string.Empty;
    public string    Slug            { get; set; } = string.Empty;
}
