/*
 * Looks up a single brand by id as a read-only projection, with a validator requiring a positive
 * id. The query runs untracked and maps straight to the response shape, so no entity is loaded
 * into the context.
 */
using ECommerce.Application.BrandMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;
using FluentValidation;
using System.Diagnostics.CodeAnalysis;

namespace ECommerce.Application.BrandMst.Queries.BrandMst;

public sealed record GetBrandMstByIdQuery(long BrandId) : IRequest<BrandMstResponse>;

/// <summary>
/// Returns only a brand that is active and not deleted; any other id yields null rather than an error.
/// </summary>
public sealed class GetBrandMstByIdQueryHandler(IApplicationDbContext context) : IRequestHandler<GetBrandMstByIdQuery, BrandMstResponse>
{
    /// <summary>
    /// SingleOrDefaultAsync returns null when the filter matches nothing, for example a brand whose
    /// IsActive is false, and would throw if more than one row matched.
    /// </summary>
    public Task<BrandMstResponse> Handle(GetBrandMstByIdQuery request, CancellationToken cancellationToken) =>
        context.BrandMsts.AsNoTracking()
            .Where(entity => entity.BrandId == request.BrandId && entity.IsActive && !entity.IsDeleted)
            .Select(entity => new BrandMstResponse(entity.BrandId)
            {
                BrandName = entity.BrandName,
                Slug = entity.Slug,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
}

public sealed class GetBrandMstByIdQueryValidator : AbstractValidator<GetBrandMstByIdQuery>
{
    public GetBrandMstByIdQueryValidator() => RuleFor(command => command.BrandId).GreaterThan(0);
}
