namespace ECommerce.Application.CityMst.Queries.CityMst;

using ECommerce.Application.Interfaces;
using ECommerce.Application.CityMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

public sealed class GetCityMstByIdQueryHandler
    : IRequestHandler<GetCityMstByIdQuery, CityMstResponse>
{
    private readonly IApplicationDbContext _context;

    public GetCityMstByIdQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<CityMstResponse?> Handle(GetCityMstByIdQuery request, CancellationToken cancellationToken)
    {
        // Inactive and deleted cities are filtered out, so such a city yields null just like an
        // unknown id; SingleOrDefaultAsync throws if two rows share the id.
        return _context.CityMsts
            .AsNoTracking()
            .Where(entity => entity.CityId == request.CityId && entity.IsActive && !entity.IsDeleted)
            .Select(entity => new CityMstResponse(entity.CityId)
            {
                StateId = entity.StateId,
                CountryId = entity.CountryId,
                CityName = entity.CityName,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}
