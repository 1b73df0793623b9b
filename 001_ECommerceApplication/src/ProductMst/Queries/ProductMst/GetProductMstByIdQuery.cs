using ECommerce.Application.ProductMst.Response;
using MediatR;

namespace ECommerce.Application.ProductMst.Queries.ProductMst
{
    /// <summary>
    /// MediatR request whose handler returns the product matching PrdId.
    /// </summary>
    public sealed record GetProductMstByIdQuery(long PrdId)
        : IRequest<ProductMstResponse>;
}
