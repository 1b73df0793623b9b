/*
 * Requests creation of a user type via MediatR, answered with a UserTypeMstResponse.
 */
using MediatR;
using ECommerce.Application.Users.Response;

namespace ECommerce.Application.Users.Commands.UserTypeMst;

public record CreateUserTypeMstCommand(
    string UserTypeName,
    bool IsActive,
    long CreatedBy) : IRequest<UserTypeMstResponse>;
