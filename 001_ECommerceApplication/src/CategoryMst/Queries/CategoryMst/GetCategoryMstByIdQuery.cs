/*
 * Looks up one category by id for reading and returns a response projected straight from the
 * query, or null. The validator rejects ids of zero or below. The handler filters on id, active
 * and not deleted, then maps the single matching row, if any, to the response.
 */
using ECommerce.Application.CategoryMst.Response;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CategoryMst.Queries.CategoryMst;

/// <summary>
/// Request carrying only the category id. Its result is null when no visible category matches.
/// </summary>
public sealed record GetCategoryMstByIdQuery(long CategoryId) : IRequest<CategoryMstResponse?>;

public sealed class GetCategoryMstByIdQueryHandler : IRequestHandler<GetCategoryMstByIdQuery, CategoryMstResponse?>
{
    private readonly IApplicationDbContext _context;

    public GetCategoryMstByIdQueryHandler(IApplicationDbContext context) => _context = context;

    /// <summary>
    /// Returns null for an unknown id and for an inactive or deleted category, so callers cannot tell
    /// them apart.
    /// </summary>
    public Task<CategoryMstResponse?> Handle(GetCategoryMstByIdQuery request, CancellationToken cancellationToken)
        => _context.CategoryMsts
            .AsNoTracking()
            .Where(entity => entity.Id == request.CategoryId && entity.IsActive && !entity.IsDeleted)
            .Select(entity => new CategoryMstResponse(entity.Id)
            {
                Name = entity.Name,
                Slug = entity.Slug,
                Description = entity.Description,
                ParentId = entity.ParentId,
                ImagePath = entity.ImagePath,
                SortOrder = entity.SortOrder,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
}

public sealed class GetCategoryMstByIdQueryValidator : AbstractValidator<GetCategoryMstByIdQuery>
{
    /// <summary>
    /// GreaterThan(0) fails for 0 and for any negative id, so only ids from 1 upward pass.
    /// </summary>
    public GetCategoryMstByIdQueryValidator() => RuleFor(command => command.CategoryId).GreaterThan(0);
}
