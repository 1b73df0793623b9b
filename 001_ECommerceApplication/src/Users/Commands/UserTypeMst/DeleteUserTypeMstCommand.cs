/*
 * Sends a MediatR request deleting a user type by id, with ModifiedBy.
 */
using MediatR;
using ECommerce.Application.Users.Response;

namespace ECommerce.Application.Users.Commands.UserTypeMst;

public record DeleteUserTypeMstCommand(
    long UserTypeId,
    long ModifiedBy) : IRequest<UserTypeMstResponse>;
