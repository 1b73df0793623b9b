/*
 * Lists every active user, ordered by id, as UserMstResponse records read without change tracking;
 * the query record carries no inputs, so its validator has no rules.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.Users.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Queries.UserMst;

public sealed record GetUserMstsQuery : IRequest<IReadOnlyList<UserMstResponse>>;

public sealed class GetUserMstsQueryHandler : IRequestHandler<GetUserMstsQuery, IReadOnlyList<UserMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetUserMstsQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<IReadOnlyList<UserMstResponse>> Handle(GetUserMstsQuery request, CancellationToken cancellationToken)
    {
        // The user type name is read through the navigation inside the projection, so the whole
        // list comes from one database query; with no active users the result is an empty list,
        // not null.
        return await _context.UserMsts
            .AsNoTracking()
            .Where(user => user.IsActive)
            .OrderBy(user => user.UserId)
            .Select(user => new UserMstResponse(
                user.UserId,
                user.FirstName,
                user.LastName,
                user.Email,
                user.Phone,
                user.UserTypeId,
                user.UserType.UserTypeName,
                user.IsActive))
            .ToListAsync(cancellationToken);
    }
}

public sealed class GetUserMstsQueryValidator : AbstractValidator<GetUserMstsQuery>
{
}
