/*
 * A parameterless MediatR query answered with a read-only list of ProductCategoryMstResponse
 * items.
 */
using ECommerce.Application.ProductCategoryMst.Response;
using MediatR;

namespace ECommerce.Application.ProductCategoryMst.Queries.ProductCategoryMst;

public sealed record GetProductCategoryMstsQuery : IRequest<IReadOnlyList<ProductCategoryMstResponse>>;
