/*
 * Defines a MediatR request that carries a user type id and is answered with a
 * UserTypeMstResponse.
 */
using MediatR;
using ECommerce.Application.Users.Response;

namespace ECommerce.Application.Users.Queries.UserTypeMst
{
    public sealed record GetUserTypeMstByIdQuery(
        long UserTypeId
    ) : IRequest<UserTypeMstResponse>;
}
