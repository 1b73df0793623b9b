/*
 * MediatR request carrying a CartId, whose handler returns a CartMstResponse.
 */
using ECommerce.Application.CartMst.Response;
using MediatR;

namespace ECommerce.Application.CartMst.Queries.CartMst;

public sealed record GetCartMstByIdQuery(long CartId) : IRequest<CartMstResponse>;
