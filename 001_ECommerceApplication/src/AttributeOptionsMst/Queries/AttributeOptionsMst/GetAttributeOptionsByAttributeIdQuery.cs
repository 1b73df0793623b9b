/*
 * Carries an attribute id and an include-inactive flag as a MediatR request, answered with a
 * read-only list of attribute option responses.
 */
using System.Collections.Generic;
using ECommerce.Application.AttributeOptionsMst.Response;
using MediatR;

namespace ECommerce.Application.AttributeOptionsMst.Queries.AttributeOptionsMst;

public sealed record GetAttributeOptionsByAttributeIdQuery
    : IRequest<IReadOnlyList<AttributeOptionsMstResponse>>
{
    public long AttributeId { get; init; }
    public bool IncludeInactive { get; init; }

    /// <summary>
    /// IncludeInactive defaults to false, so a caller passing only the id sends the flag switched
    /// off.
    /// </summary>
    public GetAttributeOptionsByAttributeIdQuery(long AttributeId, bool IncludeInactive = false)
    {
        this.AttributeId = AttributeId;
        this.IncludeInactive = IncludeInactive;
    }

    /// <summary>
    /// Lets callers unpack the query as var (id, includeInactive) = query, in constructor parameter
    /// order.
    /// </summary>
    public void Deconstruct(out long AttributeId, out bool IncludeInactive)
    {
        AttributeId = this.AttributeId;
        IncludeInactive = this.IncludeInactive;
    }
}
