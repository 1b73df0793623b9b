/*
 * MediatR query asking for one variant by its VarId, answered with a VariantMstResponse.
 */
using ECommerce.Application.VariantMst.Response;
using MediatR;

namespace ECommerce.Application.VariantMst.Queries.VariantMst;

public sealed record GetVariantMstByIdQuery(long VarId) : IRequest<VariantMstResponse>;
