/*
 * Defines a MediatR request that carries a user id and is answered with a UserMstResponse.
 */
using MediatR;
using ECommerce.Application.Users.Response;

namespace ECommerce.Application.Users.Queries.UserMst
{
    public sealed record GetUserMstByIdQuery(
       long UserId
    ) : IRequest<UserMstResponse>;
}
