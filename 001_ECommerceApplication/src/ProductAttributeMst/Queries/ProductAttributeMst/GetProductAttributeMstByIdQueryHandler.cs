/*
 * Reads one active attribute by key without tracking the entity. The filter needs both a matching
 * AttributeId and IsActive, so a deactivated row returns null just like a missing one. The
 * projection runs in the query and copies only the name, slug and active flag.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductAttributeMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ProductAttributeMst.Queries.ProductAttributeMst;

public sealed class GetProductAttributeMstByIdQueryHandler : IRequestHandler<GetProductAttributeMstByIdQuery, ProductAttributeMstResponse>
{
    private readonly IApplicationDbContext _context;

    public GetProductAttributeMstByIdQueryHandler(IApplicationDbContext context) => _context = context;

    public Task<ProductAttributeMstResponse?> Handle(GetProductAttributeMstByIdQuery request, CancellationToken cancellationToken) =>
        _context.ProductAttributeMsts
            .AsNoTracking()
            .Where(entity => entity.AttributeId == request.AttributeId && entity.IsActive)
            .Select(entity => new ProductAttributeMstResponse(entity.AttributeId)
            {
                AttributeName = entity.AttributeName,
                Slug = entity.Slug,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
}
