/*
 * Requests a change to a user type's name and active flag through MediatR.
 */
using MediatR;
using ECommerce.Application.Users.Response;

namespace ECommerce.Application.Users.Commands.UserTypeMst;

public record UpdateUserTypeMstCommand(
    long UserTypeId,
    string UserTypeName,
    bool IsActive,
    long ModifiedBy) : IRequest<UserTypeMstResponse>;
