using ECommerce.Application.ProductMst.Response;
using MediatR;

namespace ECommerce.Application.ProductMst.Queries.ProductMst;

/// <summary>
/// Takes no parameters, so it always asks for the whole active catalogue, with no paging.
/// </summary>
public sealed record GetProductMstsQuery : IRequest<IReadOnlyList<ProductMstResponse>>;
