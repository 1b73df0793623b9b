namespace ECommerce.Application.CategoryMst.Queries.CategoryMst;

using ECommerce.Application.CategoryMst.Response;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

/// <summary>
/// Represents a query to get all CategoryMsts.
/// </summary>
public sealed record GetCategoryMstsQuery : IRequest<IReadOnlyList<CategoryMstResponse>>
{
}

/// <summary>
/// Represents the handler class of the Query.
/// </summary>
public sealed class GetCategoryMstsQueryHandler
    : IRequestHandler<GetCategoryMstsQuery, IReadOnlyList<CategoryMstResponse>>
{
    /// <summary>
    /// The context.
    /// </summary>
    private IApplicationDbContext context;

    /// <summary>
    /// Initializes a new instance of the <see cref="GetCategoryMstsQueryHandler"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public GetCategoryMstsQueryHandler(IApplicationDbContext context) => this.context = context;

    /// <summary>
    /// Handles the specified request.
    /// </summary>
    /// <param name="request">The request.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The list of CategoryMst Response models that are not deleted.</returns>
    public async Task<IReadOnlyList<CategoryMstResponse>> Handle(GetCategoryMstsQuery request, CancellationToken cancellationToken)
    {
        // Soft-deleted rows are filtered out here rather than globally, so any new listing query
        // must repeat this filter. AsNoTracking suits a read-only list, and ordering by Id keeps
        // the output stable between calls. An empty table gives an empty list, never null.
        return await this.context.CategoryMsts.AsNoTracking()
            .Where(entity => !entity.IsDeleted)
            .OrderBy(entity => entity.Id)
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
            .ToListAsync(cancellationToken);
    }
}

/// <summary>
/// Has no rules because the query carries no fields, but it exists so every request type passes
/// through the same validation step.
/// </summary>
public sealed class GetCategoryMstsQueryValidator : AbstractValidator<GetCategoryMstsQuery>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GetCategoryMstsQueryValidator" /> class.
    /// </summary>
    public GetCategoryMstsQueryValidator()
    {
        // Query has no request fields; keep validator for consistent validation pipeline.
    }
}
