using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

/// <summary>
/// User type lookup; the private constructor allows creation only through the full constructor
/// outside the class.
/// </summary>
public class UserTypeMst : BaseEntity
{
    public long   UserTypeId   { get; set; }
    public string UserTypeName { get; set; } = string.Empty;

    private UserTypeMst() { }

    /// <summary>
    /// Underscore-suffixed parameter names avoid clashing with the property names.
    /// </summary>
    public UserTypeMst(long UserTypeId_, string UserTypeName_, bool IsActive_, long CreatedBy_, DateTime CreatedOn_, long ModifiedBy_, DateTime ModifiedOn_)
    {
        UserTypeId = UserTypeId_;
        UserTypeName = UserTypeName_;
        IsActive = IsActive_;
        CreatedBy = CreatedBy_;
        CreatedOn = CreatedOn_;
        ModifiedBy = ModifiedBy_;
        ModifiedOn = ModifiedOn_;
    }
}
