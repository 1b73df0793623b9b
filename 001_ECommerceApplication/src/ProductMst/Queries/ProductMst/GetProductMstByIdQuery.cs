/*
 * MediatR request for one product by its id; the declared reply type is nullable, so the handler
 * may answer null.
 */
using ECommerce.Application.ProductMst.Response;
using MediatR;

namespace ECommerce.Application.ProductMst.Queries.ProductMst;

public sealed record GetProductMstByIdQuery(long PrdId) : IRequest<ProductMstResponse?>;
