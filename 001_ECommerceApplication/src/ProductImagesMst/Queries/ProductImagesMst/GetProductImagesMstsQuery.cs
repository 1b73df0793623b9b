/*
 * Lists active product images in display order, optionally limited to one product. A null
 * ProductId skips the product filter. Rows are projected straight into responses without change
 * tracking. The validator has no rules, so every request passes.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductImagesMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ECommerce.Application.ProductImagesMst.Queries.ProductImagesMst;

public sealed record GetProductImagesMstsQuery(long? ProductId) : IRequest<IReadOnlyList<ProductImagesMstResponse>>;

public sealed class GetProductImagesMstsQueryHandler : IRequestHandler<GetProductImagesMstsQuery, IReadOnlyList<ProductImagesMstResponse>>
{
    private readonly IApplicationDbContext _context;
    public GetProductImagesMstsQueryHandler(IApplicationDbContext context) { _context = context; }

    public async Task<IReadOnlyList<ProductImagesMstResponse>> Handle(GetProductImagesMstsQuery request, CancellationToken cancellationToken)
        => await _context.ProductImagesMsts.AsNoTracking()
            .Where(entity => entity.IsActive && (request.ProductId == null || entity.PrdId == request.ProductId))
            .OrderBy(entity => entity.SortOrder).ThenBy(entity => entity.PrdImgId)
            .Select(entity => new ProductImagesMstResponse(entity.PrdImgId)
            {
                PrdId = entity.PrdId, ImagePath = entity.ImagePath, AltText = entity.AltText,
                SortOrder = entity.SortOrder, IsPrimary = entity.IsPrimary, IsActive = entity.IsActive,
            })
            .ToListAsync(cancellationToken);
}

public sealed class GetProductImagesMstsQueryValidator : AbstractValidator<GetProductImagesMstsQuery>
{
    public GetProductImagesMstsQueryValidator() { }
}
