/*
 * Lists every brand not flagged as deleted, as read-only response objects ordered by ascending
 * BrandId. Unlike the by-id lookup, inactive brands are included, with IsActive filled in so
 * callers can tell them apart.
 */
using ECommerce.Application.BrandMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;
using FluentValidation;
using System.Diagnostics.CodeAnalysis;

namespace ECommerce.Application.BrandMst.Queries.BrandMst;

public sealed record GetBrandMstsQuery : IRequest<IReadOnlyList<BrandMstResponse>>;

public sealed class GetBrandMstsQueryHandler(IApplicationDbContext context) : IRequestHandler<GetBrandMstsQuery, IReadOnlyList<BrandMstResponse>>
{
    /// <summary>
    /// An empty table, or one holding only deleted rows, yields an empty list rather than null.
    /// </summary>
    public async Task<IReadOnlyList<BrandMstResponse>> Handle(GetBrandMstsQuery request, CancellationToken cancellationToken) =>
        await context.BrandMsts.AsNoTracking()
            .Where(entity => !entity.IsDeleted)
            .OrderBy(entity => entity.BrandId)
            .Select(entity => new BrandMstResponse(entity.BrandId)
            {
                BrandName = entity.BrandName,
                Slug = entity.Slug,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
}

/// <summary>
/// No rules are defined, so every request passes validation.
/// </summary>
public sealed class GetBrandMstsQueryValidator : AbstractValidator<GetBrandMstsQuery>
{
}
