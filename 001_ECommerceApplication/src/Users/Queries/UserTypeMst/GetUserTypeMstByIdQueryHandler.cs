/*
 * Fetches a single user type by id as a UserTypeMstResponse through an untracked projection, and
 * its validator requires the id to be greater than zero.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.Users.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Queries.UserTypeMst;

/// <summary>
/// Looks up one user type by its number, whether active or not; deleted types are left out, as in
/// the list query.
/// </summary>
public sealed class GetUserTypeMstByIdQueryHandler : IRequestHandler<GetUserTypeMstByIdQuery, UserTypeMstResponse>
{
    private readonly IApplicationDbContext _context;

    public GetUserTypeMstByIdQueryHandler(IApplicationDbContext context) => _context = context;

    public Task<UserTypeMstResponse> Handle(GetUserTypeMstByIdQuery request, CancellationToken cancellationToken)
    {
        // Unlike the user lookup, IsActive is returned rather than filtered, so callers can tell
        // inactive types apart; an unknown or deleted id completes with null, and duplicate ids
        // would make SingleOrDefaultAsync throw.
        return _context.UserTypeMsts
            .AsNoTracking()
            .Where(userType => userType.UserTypeId == request.UserTypeId && !userType.IsDeleted)
            .Select(userType => new UserTypeMstResponse(
                userType.UserTypeId,
                userType.UserTypeName,
                userType.IsActive))
            .SingleOrDefaultAsync(cancellationToken);
    }
}

public sealed class GetUserTypeMstByIdQueryValidator : AbstractValidator<GetUserTypeMstByIdQuery>
{
    public GetUserTypeMstByIdQueryValidator()
    {
        RuleFor(query => query.UserTypeId).GreaterThan(0L);
    }
}
