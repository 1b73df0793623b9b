/*
 * Lists all states that are not soft-deleted, inactive ones included, as read-only responses
 * ordered by StateId; the request carries no parameters and its validator has no rules.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.StateMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.StateMst.Queries.StateMst;

public sealed record GetStateMstsQuery : IRequest<IReadOnlyList<StateMstResponse>>;

public sealed class GetStateMstsQueryHandler(IApplicationDbContext context)
    : IRequestHandler<GetStateMstsQuery, IReadOnlyList<StateMstResponse>>
{
    public async Task<IReadOnlyList<StateMstResponse>> Handle(GetStateMstsQuery request, CancellationToken cancellationToken)
    {
        return await context.StateMsts
            .AsNoTracking()
            .Where(entity => !entity.IsDeleted)
            .OrderBy(entity => entity.StateId)
            .Select(entity => new StateMstResponse(entity.StateId)
            {
                CountryId = entity.CountryId,
                StateCode = entity.StateCode,
                StateName = entity.StateName,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
    }
}

public sealed class GetStateMstsQueryValidator : AbstractValidator<GetStateMstsQuery>
{
}
