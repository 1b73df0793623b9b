/*
 * Fetches one active attribute by id. The validator requires an id above zero. The handler returns
 * null both for an unknown id and for an inactive attribute, so callers cannot tell these cases
 * apart.
 */
using ECommerce.Application.AttributeMst.Response;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.AttributeMst.Queries.AttributeMst;

public sealed record GetAttributeMstByIdQuery(long AttributeId) : IRequest<AttributeMstResponse?>;

public sealed class GetAttributeMstByIdQueryValidator : AbstractValidator<GetAttributeMstByIdQuery>
{
    public GetAttributeMstByIdQueryValidator()
    {
        RuleFor(query => query.AttributeId).GreaterThan(0);
    }
}

public sealed class GetAttributeMstByIdQueryHandler(IApplicationDbContext context) : IRequestHandler<GetAttributeMstByIdQuery, AttributeMstResponse?>
{
    public Task<AttributeMstResponse?> Handle(GetAttributeMstByIdQuery request, CancellationToken cancellationToken)
    {
        // The read is untracked and projects straight into the response, so only the listed
        // columns are read. SingleOrDefaultAsync throws if more than one active row has the id.
        return context.AttributeMsts
            .AsNoTracking()
            .Where(attribute => attribute.AttributeId == request.AttributeId && attribute.IsActive)
            .Select(attribute => new AttributeMstResponse(attribute.AttributeId)
            {
                AttributeName = attribute.AttributeName,
                Slug = attribute.Slug,
                IsActive = attribute.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}
