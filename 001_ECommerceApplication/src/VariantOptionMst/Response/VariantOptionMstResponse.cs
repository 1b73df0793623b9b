/*
 * Read model returned by the variant option create command and by-id query.
 */
namespace ECommerce.Application.VariantOptionMst.Response;

public sealed record VariantOptionMstResponse(long VarOptionId)
{
    /// <summary>
    /// Replaces the generated positional property and is initialised from the constructor argument.
    /// </summary>
    public long VarOptionId { get; init; } = VarOptionId;
    public long VarId { get; init; } = default!;
    public long AttributeId { get; init; } = default!;
    public string OptionValue { get; init; } = string.Empty;
    public bool IsActive { get; init; } = default!;
}
