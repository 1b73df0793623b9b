using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ProductMst.Queries.ProductMst;

/// <summary>
/// Works only through the IApplicationDbContext interface, not a concrete database context.
/// </summary>
public sealed class GetProductMstByIdQueryHandler : IRequestHandler<GetProductMstByIdQuery, ProductMstResponse?>
{
    private readonly IApplicationDbContext _context;

    public GetProductMstByIdQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Returns only an active product, with the names of its category and brand; an inactive or
    /// unknown id yields null.
    /// </summary>
    public Task<ProductMstResponse?> Handle(GetProductMstByIdQuery request, CancellationToken cancellationToken) =>
        _context.ProductMsts.AsNoTracking()
            .Where(entity => entity.PrdId == request.PrdId && entity.IsActive)
            .Select(entity => new ProductMstResponse(entity.PrdId)
            {
                SKU = entity.SKU,
                PrdName = entity.PrdName,
                Slug = entity.Slug,
                PrdDescription = entity.PrdDescription,
                Price = entity.Price,
                CompareAtPrice = entity.CompareAtPrice,
                CostPrice = entity.CostPrice,
                CategoryId = entity.CategoryId,
                BrandId = entity.BrandId,
                PrdWeight = entity.PrdWeight,
                IsFeatured = entity.IsFeatured,
                CategoryName = _context.CategoryMsts.Where(category => category.Id == entity.CategoryId).Select(category => category.Name).FirstOrDefault() ?? string.Empty,
                BrandName = _context.BrandMsts.Where(brand => brand.BrandId == entity.BrandId).Select(brand => brand.BrandName).FirstOrDefault() ?? string.Empty,
                MetaTitle = entity.MetaTitle,
                MetaDescription = entity.MetaDescription,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
}
