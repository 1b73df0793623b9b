/*
 * A brand read model: only BrandId passes through the constructor, and the other members default
 * to empty strings or false.
 */
namespace ECommerce.Application.BrandMst.Response;

public sealed record BrandMstResponse(long BrandId)
{
    public string BrandName { get; init; } = string.Empty;
    public string Slug { get; init; } = string.Empty;
    public bool IsActive { get; init; }
}
