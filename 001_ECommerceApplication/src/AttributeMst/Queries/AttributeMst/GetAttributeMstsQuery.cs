/*
 * Lists attributes ordered by name. By default the list holds only active attributes, and
 * IncludeInactive adds the inactive ones. The results are untracked projections into the response
 * type.
 */
using ECommerce.Application.AttributeMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.AttributeMst.Queries.AttributeMst;

public sealed record GetAttributeMstsQuery(bool IncludeInactive = false) : IRequest<IReadOnlyList<AttributeMstResponse>>;

public sealed class GetAttributeMstsQueryHandler(IApplicationDbContext context) : IRequestHandler<GetAttributeMstsQuery, IReadOnlyList<AttributeMstResponse>>
{
    public async Task<IReadOnlyList<AttributeMstResponse>> Handle(GetAttributeMstsQuery request, CancellationToken cancellationToken)
    {
        return await context.AttributeMsts
            .AsNoTracking()
            .Where(attribute => request.IncludeInactive || attribute.IsActive)
            .OrderBy(attribute => attribute.AttributeName)
            .Select(attribute => new AttributeMstResponse(attribute.AttributeId)
            {
                AttributeName = attribute.AttributeName,
                Slug = attribute.Slug,
                IsActive = attribute.IsActive
            })
            .ToListAsync(cancellationToken);
    }
}
