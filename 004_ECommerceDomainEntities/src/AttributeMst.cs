using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

/// <summary>
/// Product attribute (such as size or colour) with its slug.
/// </summary>
public class AttributeMst : BaseEntity
{
    public long   AttributeId   { get; set; }
    public string AttributeName { get; set; } = string.Empty;
    public string Slug          { get; set; } = string.Empty;

    public AttributeMst() { }
}
