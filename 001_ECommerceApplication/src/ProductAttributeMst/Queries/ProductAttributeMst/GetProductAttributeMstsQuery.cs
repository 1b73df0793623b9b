/*
 * Lists every active attribute as response objects, ordered by AttributeId ascending. The request
 * record carries no data, so the result depends only on what is stored. Rows are read without
 * tracking and projected in the database to key, name, slug and flag.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductAttributeMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ProductAttributeMst.Queries.ProductAttributeMst;

public sealed record GetProductAttributeMstsQuery : IRequest<IReadOnlyList<ProductAttributeMstResponse>>;

public sealed class GetProductAttributeMstsQueryHandler : IRequestHandler<GetProductAttributeMstsQuery, IReadOnlyList<ProductAttributeMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetProductAttributeMstsQueryHandler(IApplicationDbContext context) => _context = context;

    public async Task<IReadOnlyList<ProductAttributeMstResponse>> Handle(
        GetProductAttributeMstsQuery request,
        CancellationToken cancellationToken) =>
        await _context.ProductAttributeMsts
            .AsNoTracking()
            .Where(entity => entity.IsActive)
            .OrderBy(entity => entity.AttributeId)
            .Select(entity => new ProductAttributeMstResponse(entity.AttributeId)
            {
                AttributeName = entity.AttributeName,
                Slug = entity.Slug,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
}
