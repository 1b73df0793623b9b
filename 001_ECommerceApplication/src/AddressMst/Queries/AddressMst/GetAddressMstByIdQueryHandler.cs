/*
 * Looks up one active address by id without change tracking and projects it straight into an
 * AddressMstResponse, so only the mapped columns are read. It returns null when no active row
 * matches, which includes an address that exists but is inactive.
 */
using ECommerce.Application.AddressMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.AddressMst.Queries.AddressMst;

public sealed class GetAddressMstByIdQueryHandler : IRequestHandler<GetAddressMstByIdQuery, AddressMstResponse?>
{
    private readonly IApplicationDbContext _context;

    public GetAddressMstByIdQueryHandler(IApplicationDbContext context) => _context = context;

    /// <summary>
    /// SingleOrDefaultAsync throws if more than one active row shares the id, rather than picking
    /// one of them.
    /// </summary>
    public Task<AddressMstResponse?> Handle(GetAddressMstByIdQuery request, CancellationToken cancellationToken) => _context.AddressMsts.AsNoTracking()
        .Where(entity => entity.AddressId == request.AddressId && entity.IsActive)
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
        .SingleOrDefaultAsync(cancellationToken);
}
