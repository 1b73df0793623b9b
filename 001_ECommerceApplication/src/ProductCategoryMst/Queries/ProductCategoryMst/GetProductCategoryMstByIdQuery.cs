/*
 * MediatR request that carries a string Id and expects a ProductCategoryMstResponse in return.
 */
using ECommerce.Application.ProductCategoryMst.Response;
using MediatR;

namespace ECommerce.Application.ProductCategoryMst.Queries.ProductCategoryMst;

/// <summary>
/// As a sealed record, two queries with the same Id compare equal.
/// </summary>
public sealed record GetProductCategoryMstByIdQuery(
    string Id
) : IRequest<ProductCategoryMstResponse>;
