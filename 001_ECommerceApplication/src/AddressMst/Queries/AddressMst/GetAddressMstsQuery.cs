/*
 * Parameterless request for every active address, answered as a read-only list.
 */
using ECommerce.Application.AddressMst.Response;
using MediatR;

namespace ECommerce.Application.AddressMst.Queries.AddressMst;

public sealed record GetAddressMstsQuery : IRequest<IReadOnlyList<AddressMstResponse>>;
