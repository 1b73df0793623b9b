/*
 * Reads every active product-category link and returns them as response objects, ordered by
 * product id and then by category id. The query runs through the injected context with no change
 * tracking, so the loaded entities are only read and mapped. The cancellation token is passed to
 * ToListAsync, which runs the query.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductCategoryMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ProductCategoryMst.Queries.ProductCategoryMst
{
    public sealed class GetProductCategoryMstsQueryHandler : IRequestHandler<GetProductCategoryMstsQuery, IReadOnlyList<ProductCategoryMstResponse>>
    {
        private readonly IApplicationDbContext context;

        public GetProductCategoryMstsQueryHandler(IApplicationDbContext context) => this.context = context;

        public async Task<IReadOnlyList<ProductCategoryMstResponse>> Handle(GetProductCategoryMstsQuery request, CancellationToken cancellationToken)
        {
            return await context.ProductCategoryMsts
                .AsNoTracking()
                .Where(entity => entity.IsActive)
                .OrderBy(entity => entity.PrdId)
                .ThenBy(entity => entity.CategoryId)
                .Select(entity => new ProductCategoryMstResponse(entity.PrdId + ":" + entity.CategoryId)
                {
                    PrdId = entity.PrdId,
                    CategoryId = entity.CategoryId,
                    IsPrimary = entity.IsPrimary,
                    IsActive = entity.IsActive
                }).ToListAsync(cancellationToken);
        }
    }
}
