/*
 * Admin-side user record typed by UserTypeId, with an optional UserType navigation. Its full
 * constructor fills both its own fields and the audit fields inherited from BaseEntity.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

/// <summary>
/// User record of the admin side, typed by a UserTypeMst.
/// </summary>
public class UserMst : BaseEntity
{
    public long   UserId       { get; set; }
    public long   UserTypeId   { get; set; }
    public string Email        { get; set; } = string.Empty;
    public string PasswordHash { get; set; } = string.Empty;
    public string FirstName    { get; set; } = string.Empty;
    public string LastName     { get; set; } = string.Empty;
    public string Phone        { get; set; } = string.Empty;

    /// <summary>
    /// Neither constructor sets this, so it stays null until assigned.
    /// </summary>
    public UserTypeMst? UserType { get; set; }

    public UserMst() { }

    /// <summary>
    /// Takes the password already hashed and assigns each argument as given, with no checks.
    /// </summary>
    public UserMst(long userId, long userTypeId, string email, string passwordHash, string firstName, string lastName, string phone, bool isActive, long createdBy, DateTime createdOn, long modifiedBy, DateTime modifiedOn)
    {
        UserId = userId;
        UserTypeId = userTypeId;
        Email = email;
        PasswordHash = passwordHash;
        FirstName = firstName;
        LastName = lastName;
        Phone = phone;
        IsActive = isActive;
        CreatedBy = createdBy;
        CreatedOn = createdOn;
        ModifiedBy = modifiedBy;
        ModifiedOn = modifiedOn;
    }
}
