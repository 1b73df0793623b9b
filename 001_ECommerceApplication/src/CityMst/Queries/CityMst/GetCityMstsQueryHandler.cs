/*
 * Answers GetCityMstsQuery by reading cities from the injected database context without change
 * tracking and projecting each row into a CityMstResponse.
 */
namespace ECommerce.Application.CityMst.Queries.CityMst;

using ECommerce.Application.Interfaces;
using ECommerce.Application.CityMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

public sealed class GetCityMstsQueryHandler
    : IRequestHandler<GetCityMstsQuery, IReadOnlyList<CityMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetCityMstsQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<IReadOnlyList<CityMstResponse>> Handle(GetCityMstsQuery request, CancellationToken cancellationToken)
    {
        // Unlike the lookup by id, inactive cities are kept and only deleted ones are dropped;
        // IsActive is returned so callers can tell them apart, and ordering by CityId gives a
        // stable list order.
        return await _context.CityMsts
            .AsNoTracking()
            .Where(entity => !entity.IsDeleted)
            .OrderBy(entity => entity.CityId)
            .Select(entity => new CityMstResponse(entity.CityId)
            {
                StateId = entity.StateId,
                CountryId = entity.CountryId,
                CityName = entity.CityName,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
    }
}
