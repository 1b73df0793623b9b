/*
 * Answers a product lookup by id. One read-only query keeps the row only if it is active and
 * fetches the category and brand names through correlated subqueries. The matching entity is then
 * mapped to a response that carries those names.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ProductMst.Queries.ProductMst;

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
    public async Task<ProductMstResponse?> Handle(GetProductMstByIdQuery request, CancellationToken cancellationToken)
    {
        // AsNoTracking fits because nothing is saved. SingleOrDefaultAsync throws if two active
        // rows share the id. Each FirstOrDefault subquery yields null when its category or brand
        // row is missing.
        var found = await _context.ProductMsts.AsNoTracking()
            .Where(entity => entity.PrdId == request.PrdId && entity.IsActive)
            .Select(entity => new
            {
                Product = entity,
                CategoryName = _context.CategoryMsts.Where(category => category.Id == entity.CategoryId).Select(category => category.Name).FirstOrDefault(),
                BrandName = _context.BrandMsts.Where(brand => brand.BrandId == entity.BrandId).Select(brand => brand.BrandName).FirstOrDefault()
            })
            .SingleOrDefaultAsync(cancellationToken);
        // The with expression copies the mapped response and replaces only the two names, turning
        // a missing name into an empty string.
        return found is null ? null : found.Product.ToResponse() with
        {
            CategoryName = found.CategoryName ?? string.Empty,
            BrandName = found.BrandName ?? string.Empty
        };
    }
}
