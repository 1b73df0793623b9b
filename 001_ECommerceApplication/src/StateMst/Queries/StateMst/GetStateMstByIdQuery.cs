/*
 * Reads one state by id as a read-only projection, with a validator that rejects non-positive ids
 * before any query runs.
 */
using FluentValidation;
using MediatR;
using ECommerce.Application.Interfaces;
using ECommerce.Application.StateMst.Response;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.StateMst.Queries.StateMst;

public sealed record GetStateMstByIdQuery(long StateId) : IRequest<StateMstResponse?>;

/// <summary>
/// Only active, not deleted states are returned; any other id yields null rather than an error.
/// </summary>
public sealed class GetStateMstByIdQueryHandler(IApplicationDbContext context) : IRequestHandler<GetStateMstByIdQuery, StateMstResponse?>
{
    /// <summary>
    /// The filter and the mapping to the response both run in the database query, and AsNoTracking
    /// keeps the change tracker empty. SingleOrDefaultAsync returns null when nothing matches and
    /// throws if more than one row does.
    /// </summary>
    public Task<StateMstResponse?> Handle(GetStateMstByIdQuery request, CancellationToken cancellationToken)
        => context.StateMsts
            .AsNoTracking()
            .Where(entity => entity.StateId == request.StateId && entity.IsActive && !entity.IsDeleted)
            .Select(entity => new StateMstResponse(entity.StateId)
            {
                CountryId = entity.CountryId,
                StateCode = entity.StateCode,
                StateName = entity.StateName,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
}

public sealed class GetStateMstByIdQueryValidator : AbstractValidator<GetStateMstByIdQuery>
{
    /// <summary>
    /// For example, StateId = -1 fails here and never reaches the query.
    /// </summary>
    public GetStateMstByIdQueryValidator() => RuleFor(command => command.StateId).GreaterThan(0);
}
