/*
 * A MediatR query for one product attribute by AttributeId, answered with a
 * ProductAttributeMstResponse.
 */
using ECommerce.Application.ProductAttributeMst.Response;
using MediatR;

namespace ECommerce.Application.ProductAttributeMst.Queries.ProductAttributeMst;

public sealed record GetProductAttributeMstByIdQuery(long AttributeId) : IRequest<ProductAttributeMstResponse>;
