/*
 * Stores a variant's value for one attribute by tying VarId and AttributeId to an OptionValue
 * string.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class VariantOptionMst : BaseEntity
{
    public long   VarOptionId { get; set; }
    public long   VarId       { get; set; }
    public long   AttributeId { get; set; }

    public string OptionValue { get; set; } = string.Empty;

    public VariantOptionMst() { }
}
