/*
 * Names a user type by its id. The public constructor takes every value, and the parameterless one
 * is private.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class UserTypeMst : BaseEntity
{
    public long   UserTypeId   { get; set; }
    public string UserTypeName { get; set; } = string.Empty;

    /// <summary>
    /// Private, so only the class itself or reflection-based tools can create an empty instance.
    /// </summary>
    private UserTypeMst() { }

    public UserTypeMst(long userTypeId, string userTypeName, bool isActive, long createdBy, DateTime createdOn, long modifiedBy, DateTime modifiedOn)
    {
        UserTypeId = userTypeId;
        UserTypeName = userTypeName;
        IsActive = isActive;
        CreatedBy = createdBy;
        CreatedOn = createdOn;
        ModifiedBy = modifiedBy;
        ModifiedOn = modifiedOn;
    }
}
