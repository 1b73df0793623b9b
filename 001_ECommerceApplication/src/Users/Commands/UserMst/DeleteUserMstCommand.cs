using MediatR;
using ECommerce.Application.Users.Response;

namespace ECommerce.Application.Users.Commands.UserMst;

/// <summary>
/// Deactivates one user; ModifiedBy identifies the staff member doing it.
/// </summary>
public record DeleteUserMstCommand(
    long UserId,
    long ModifiedBy) : IRequest<UserMstResponse>;
