/*
 * MediatR query fetching one variant option by VarOptionId; the nullable reply allows no match.
 */
using ECommerce.Application.VariantOptionMst.Response;
using MediatR;

namespace ECommerce.Application.VariantOptionMst.Queries.VariantOptionMst;

public sealed record GetVariantOptionMstByIdQuery(long VarOptionId) : IRequest<VariantOptionMstResponse?>;
