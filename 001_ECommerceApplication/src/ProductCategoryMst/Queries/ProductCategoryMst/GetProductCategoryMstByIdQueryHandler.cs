/*
 * Looks up one active product-category link by a composite key string "productId:categoryId" and
 * returns it as a response, or null. The key is split on the colon, both halves are parsed as
 * long, and the pair is then matched against the table without change tracking.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductCategoryMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ECommerce.Application.ProductCategoryMst.Queries.ProductCategoryMst;

public sealed class GetProductCategoryMstByIdQueryHandler : IRequestHandler<GetProductCategoryMstByIdQuery, ProductCategoryMstResponse?>
{
    private readonly IApplicationDbContext _context;
    public GetProductCategoryMstByIdQueryHandler(IApplicationDbContext context) { _context = context; }
    public async Task<ProductCategoryMstResponse?> Handle(GetProductCategoryMstByIdQuery request, CancellationToken cancellationToken)
    {
        if (string.IsNullOrWhiteSpace(request.Id)) return null;
        var parts = request.Id.Split(':');
        // For example, "12:7" gives productId 12 and categoryId 7, while "12", "12:7:3" or "a:7"
        // return null before any query runs.
        if (parts.Length != 2 || !long.TryParse(parts[0], out var productId) || !long.TryParse(parts[1], out var categoryId)) return null;
        // SingleOrDefaultAsync yields null when no active row matches and throws if more than one
        // does; the response Id is rebuilt as PrdId:CategoryId, the same format as the input.
        return await _context.ProductCategoryMsts.AsNoTracking()
            .Where(entity => entity.PrdId == productId && entity.CategoryId == categoryId && entity.IsActive)
            .Select(entity => new ProductCategoryMstResponse(entity.PrdId + ":" + entity.CategoryId)
            {
                PrdId = entity.PrdId, CategoryId = entity.CategoryId, IsPrimary = entity.IsPrimary, IsActive = entity.IsActive,
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}
