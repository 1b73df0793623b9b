using MediatR;
using ECommerce.Application.OrderDetails.Response;

namespace ECommerce.Application.OrderDetails.Queries.OrderDetails;

/// <summary>
/// To retrieve information from the OrderDetails table.
/// </summary>
public sealed record GetOrderDetailsByIdQuery(long OdrDtlId) : IRequest<OrderDetailsResponse>;
