/*
 * MediatR request for all variants of one product, answered with a read-only list.
 */
using ECommerce.Application.ProductMst.Response;
using MediatR;

namespace ECommerce.Application.ProductMst.Queries.ProductMst
{
    public sealed record GetProductVariantsQuery(long ProductId)
        : IRequest<IReadOnlyList<ProductVariantResponse>>;
}
