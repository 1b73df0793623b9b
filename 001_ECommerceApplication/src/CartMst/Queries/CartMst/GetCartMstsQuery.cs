/*
 * Request for all active carts; it carries no parameters.
 */
using ECommerce.Application.CartMst.Response;
using MediatR;

namespace ECommerce.Application.CartMst.Queries.CartMst;

public sealed record GetCartMstsQuery : IRequest<IReadOnlyList<CartMstResponse>>;
