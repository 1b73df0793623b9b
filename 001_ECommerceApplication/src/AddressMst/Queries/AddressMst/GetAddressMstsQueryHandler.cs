/*
 * Reads all active addresses without change tracking, sorted by AddressId in ascending order. Each
 * row is projected into an AddressMstResponse inside the query, so only the mapped columns are
 * fetched, and inactive rows are left out.
 */
using ECommerce.Application.AddressMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.AddressMst.Queries.AddressMst;

public sealed class GetAddressMstsQueryHandler : IRequestHandler<GetAddressMstsQuery, IReadOnlyList<AddressMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetAddressMstsQueryHandler(IApplicationDbContext context) => _context = context;

    /// <summary>
    /// The ordering gives callers a stable sequence. With no active rows the result is an empty
    /// list, not null. ToListAsync produces a List, which is returned as the read-only interface.
    /// </summary>
    public async Task<IReadOnlyList<AddressMstResponse>> Handle(GetAddressMstsQuery request, CancellationToken cancellationToken) =>
        await _context.AddressMsts.AsNoTracking()
            .Where(entity => entity.IsActive)
            .OrderBy(entity => entity.AddressId)
            .Select(entity => new AddressMstResponse(entity.AddressId)
            {
                UserId = entity.UserId,
                AddressType = entity.AddressType,
                AddressLine1 = entity.AddressLine1,
                AddressLine2 = entity.AddressLine2,
                CityId = entity.CityId,
                StateId = entity.StateId,
                PostalCode = entity.PostalCode,
                CountryId = entity.CountryId,
                IsDefault = entity.IsDefault,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
}
