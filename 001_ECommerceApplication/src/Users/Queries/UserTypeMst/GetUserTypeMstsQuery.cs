/*
 * Lists all user types that are not deleted, active and inactive alike, ordered by id and read
 * without change tracking; the query has no inputs and its validator no rules.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.Users.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Queries.UserTypeMst;

public sealed record GetUserTypeMstsQuery : IRequest<IReadOnlyList<UserTypeMstResponse>>;

public sealed class GetUserTypeMstsQueryHandler : IRequestHandler<GetUserTypeMstsQuery, IReadOnlyList<UserTypeMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetUserTypeMstsQueryHandler(IApplicationDbContext context) => _context = context;

    public async Task<IReadOnlyList<UserTypeMstResponse>> Handle(GetUserTypeMstsQuery request, CancellationToken cancellationToken)
    {
        // Only rows flagged IsDeleted are dropped, so this list holds exactly the types the by-id
        // lookup can return; an empty table gives an empty list rather than null.
        return await _context.UserTypeMsts
            .AsNoTracking()
            .Where(userType => !userType.IsDeleted)
            .OrderBy(userType => userType.UserTypeId)
            .Select(userType => new UserTypeMstResponse(
                userType.UserTypeId,
                userType.UserTypeName,
                userType.IsActive))
            .ToListAsync(cancellationToken);
    }
}

public sealed class GetUserTypeMstsQueryValidator : AbstractValidator<GetUserTypeMstsQuery>
{
}
