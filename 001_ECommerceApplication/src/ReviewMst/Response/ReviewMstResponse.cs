/*
 * Immutable result record: RvuId comes from the constructor and the rest through init-only
 * properties, fixed once built.
 */
namespace ECommerce.Application.ReviewMst.Response;

public sealed record ReviewMstResponse(long RvuId)
{
    public long   PrdId              { get; init; } = default!;
    public long   UserId             { get; init; } = default!;
    public short  Rating             { get; init; } = default!;
    /// <summary>
    /// Text fields default to empty strings, not null, when left unset.
    /// </summary>
    public string Title              { get; init; } = string.Empty;
    public string Comment            { get; init; } = string.Empty;
    public bool   IsVerifiedPurchase { get; init; } = default!;
    public bool   IsApproved         { get; init; } = default!;
    public bool   IsActive           { get; init; } = default!;
}
