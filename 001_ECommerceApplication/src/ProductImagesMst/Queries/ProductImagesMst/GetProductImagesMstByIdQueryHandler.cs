/*
 * Looks up one active product image by its id and returns it as a response object, or null when no
 * active row matches. The request record carries only the id. The handler reads through the
 * injected database context without change tracking and copies each column directly into the
 * response.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductImagesMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ProductImagesMst.Queries.ProductImagesMst;

public sealed record GetProductImagesMstByIdQuery(long PrdImgId) : IRequest<ProductImagesMstResponse>;

public sealed class GetProductImagesMstByIdQueryHandler
    : IRequestHandler<GetProductImagesMstByIdQuery, Response.ProductImagesMstResponse>
{
    private readonly IApplicationDbContext _context;

    public GetProductImagesMstByIdQueryHandler(IApplicationDbContext context) => _context = context;

    /// <summary>
    /// Inactive rows count as not found. SingleOrDefaultAsync throws if more than one active row
    /// shares the id.
    /// </summary>
    public Task<Response.ProductImagesMstResponse> Handle(GetProductImagesMstByIdQuery request, CancellationToken cancellationToken) => _context.ProductImagesMsts
        .AsNoTracking()
        .Where(entity => entity.PrdImgId == request.PrdImgId && entity.IsActive)
        .Select(entity => new Response.ProductImagesMstResponse(entity.PrdImgId)
        {
            PrdId = entity.PrdId,
            ImagePath = entity.ImagePath,
            AltText = entity.AltText,
            SortOrder = entity.SortOrder,
            IsPrimary = entity.IsPrimary,
            IsActive = entity.IsActive
        })
        .SingleOrDefaultAsync(cancellationToken);
}
