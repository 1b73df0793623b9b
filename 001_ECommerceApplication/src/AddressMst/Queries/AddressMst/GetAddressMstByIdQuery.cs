using ECommerce.Application.AddressMst.Response;
using MediatR;

namespace ECommerce.Application.AddressMst.Queries.AddressMst;

/// <summary>
/// Answers with the active address for AddressId, or null.
/// </summary>
public sealed record GetAddressMstByIdQuery(long AddressId) : IRequest<AddressMstResponse?>;
