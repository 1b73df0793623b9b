using MediatR;
using ECommerce.Application.Users.Response;

namespace ECommerce.Application.Users.Commands.UserMst;

/// <summary>
/// UserId names the user to change and must match the route id; ModifiedBy identifies the staff
/// member making the change.
/// </summary>
public record UpdateUserMstCommand(
    long UserId,
    long UserTypeId,
    string Email,
    string FirstName,
    string LastName,
    string Phone,
    long ModifiedBy) : IRequest<UserMstResponse>;
