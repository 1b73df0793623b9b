/*
 * Holds a brand's id, name and slug on top of the BaseEntity fields. It can be built empty, with
 * its properties set afterwards, or filled in one call through the positional constructor.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class BrandMst : BaseEntity
{
    public long   BrandId   { get; set; }
    public string BrandName { get; set; } = string.Empty;
    public string Slug      { get; set; } = string.Empty;

    public BrandMst()
    {
    }

    /// <summary>
    /// Sets every field except IsDeleted and DeletedOn, which keep their BaseEntity defaults of
    /// false and null.
    /// </summary>
    public BrandMst(long brandId, string brandName, string slug, bool isActive, long createdBy, DateTime createdOn, long modifiedBy, DateTime modifiedOn)
    {
        BrandId = brandId;
        BrandName = brandName;
        Slug = slug;
        IsActive = isActive;
        CreatedBy = createdBy;
        CreatedOn = createdOn;
        ModifiedBy = modifiedBy;
        ModifiedOn = modifiedOn;
    }
}
