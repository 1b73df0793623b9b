/*
 * Holds a category with its name, slug, description, image path and sort order. ParentId points a
 * category at another category's id, so categories can nest beneath one another.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class CategoryMst : BaseEntity
{
    public long    Id           { get; set; }
    public string  Name         { get; set; } = string.Empty;
    public string  Slug         { get; set; } = string.Empty;
    public string  Description  { get; set; } = string.Empty;
    /// <summary>
    /// Nullable so that a category can have no parent, and the parameterless constructor leaves it
    /// null.
    /// </summary>
    public long?   ParentId     { get; set; }
    public string  ImagePath    { get; set; } = string.Empty;
    /// <summary>
    /// Defaults to zero when the category is built through the empty constructor.
    /// </summary>
    public int     SortOrder    { get; set; }

    public CategoryMst() { }   

    /// <summary>
    /// A null parentId makes a top-level category.
    /// </summary>
    public CategoryMst(long id, string name, string slug, string description, long? parentId, string imagePath, int sortOrder, bool isActive, long createdBy, DateTime createdOn, long modifiedBy, DateTime modifiedOn)
    {
        Id = id;
        Name = name;
        Slug = slug;
        Description = description;
        ParentId = parentId;
        ImagePath = imagePath;
        SortOrder = sortOrder;
        IsActive = isActive;
        CreatedBy = createdBy;
        CreatedOn = createdOn;
        ModifiedBy = modifiedBy;
        ModifiedOn = modifiedOn;
    }
}
