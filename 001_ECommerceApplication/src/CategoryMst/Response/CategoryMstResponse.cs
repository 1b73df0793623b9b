/*
 * A category read model in which only Id goes through the constructor; strings default to empty,
 * ParentId to null, SortOrder to 0 and IsActive to false.
 */
namespace ECommerce.Application.CategoryMst.Response;

public sealed record CategoryMstResponse(long Id)
{
    public string Name { get; init; } = string.Empty;
    public string Slug { get; init; } = string.Empty;
    public string Description { get; init; } = string.Empty;
    public long? ParentId { get; init; }
    public string ImagePath { get; init; } = string.Empty;
    public int SortOrder { get; init; }
    public bool IsActive { get; init; }
}
