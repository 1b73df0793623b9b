/*
 * Immutable records returned by the user and user type lookup queries.
 */
namespace ECommerce.Application.Users.Response
{
    /// <summary>
    /// Positional record, so its properties take these parameter names as written, isActive
    /// included, and equality compares every value.
    /// </summary>
    public record UserMstResponse(
        long UserId,
        string FirstName,
        string LastName,
        string Email,
        string PhoneNumber,
        long UserTypeId,
        string UserTypeName,
        bool isActive
    );
    /// <summary>
    /// Result of GetUserTypeMstByIdQuery.
    /// </summary>
    public record UserTypeMstResponse(
        long UserTypeId,
        string UserTypeName,
        bool IsActive
    );
}
