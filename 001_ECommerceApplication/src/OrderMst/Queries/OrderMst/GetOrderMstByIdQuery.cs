/*
 * MediatR request for one order by its long id; a null result means no response was produced.
 */
using MediatR;
using ECommerce.Application.OrderMst.Response;

namespace ECommerce.Application.OrderMst.Queries.OrderMst
{
    public sealed record GetOrderMstByIdQuery(long OdrId) : IRequest<OrderMstResponse?>;
}
