/*
 * MediatR request carrying one option id, answered by a single option response.
 */
using ECommerce.Application.AttributeOptionsMst.Response;
using MediatR;

namespace ECommerce.Application.AttributeOptionsMst.Queries.AttributeOptionsMst;

public sealed record GetAttributeOptionsMstByIdQuery(long AttOptionId)
    : IRequest<AttributeOptionsMstResponse>;
