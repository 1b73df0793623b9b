/*
 * Request with no members, asking for the full variant option list.
 */
using ECommerce.Application.VariantOptionMst.Response;
using MediatR;

namespace ECommerce.Application.VariantOptionMst.Queries.VariantOptionMst;

public sealed record GetVariantOptionMstsQuery : IRequest<IReadOnlyList<VariantOptionMstResponse>>;
