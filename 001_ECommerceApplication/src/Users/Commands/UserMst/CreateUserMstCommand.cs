/*
 * Carries the fields for creating a user through MediatR to a handler returning a UserMstResponse.
 */
using MediatR;
using ECommerce.Application.Users.Response;

namespace ECommerce.Application.Users.Commands.UserMst;

public record CreateUserMstCommand(
    long UserTypeId,
    string Email,
    string Password,
    string FirstName,
    string LastName,
    string Phone,
    long CreatedBy) : IRequest<UserMstResponse>;
