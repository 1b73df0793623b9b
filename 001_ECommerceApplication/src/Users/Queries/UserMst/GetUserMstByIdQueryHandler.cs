/*
 * Reads one active user by id as a UserMstResponse, projected in the database with no change
 * tracking, and checks that the requested id is positive.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.Users.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Queries.UserMst;

public sealed class GetUserMstByIdQueryHandler : IRequestHandler<GetUserMstByIdQuery, UserMstResponse>
{
    private readonly IApplicationDbContext _context;

    public GetUserMstByIdQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<UserMstResponse> Handle(GetUserMstByIdQuery request, CancellationToken cancellationToken)
    {
        // Inactive users count as missing, so the task completes with null for them or for an
        // unknown id, and IsActive in any result is therefore true; a second matching row would
        // make SingleOrDefaultAsync throw.
        return _context.UserMsts
            .AsNoTracking()
            .Where(user => user.UserId == request.UserId && user.IsActive)
            .Select(user => new UserMstResponse(
                user.UserId,
                user.FirstName,
                user.LastName,
                user.Email,
                user.Phone,
                user.UserTypeId,
                user.UserType.UserTypeName,
                user.IsActive))
            .SingleOrDefaultAsync(cancellationToken);
    }
}

public sealed class GetUserMstByIdQueryValidator : AbstractValidator<GetUserMstByIdQuery>
{
    public GetUserMstByIdQueryValidator()
    {
        RuleFor(query => query.UserId)
            .GreaterThan(0);
    }
}
