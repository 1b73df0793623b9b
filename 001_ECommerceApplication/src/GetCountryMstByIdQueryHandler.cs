using ECommerce.Application.CountryMst.Queries.CountryMst;
using ECommerce.Application.Entities.CountryMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;

/// <summary>
/// Returns null when no row has this id or the row is inactive, because SingleOrDefaultAsync is
/// used.
/// </summary>
public sealed class GetCountryMstByIdQueryHandler : IRequestHandler<GetCountryMstByIdQuery, CountryMstResponse>
{
    private readonly IApplicationDbContext _context;

    public GetCountryMstByIdQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<CountryMstResponse> Handle(GetCountryMstByIdQuery request, CancellationToken cancellationToken)
    {
        // The filter checks IsActive, not IsDeleted. SingleOrDefaultAsync throws if more than one
        // row matches.
        return _context.CountryMsts
            .AsNoTracking()
            .Where(entity => entity.CountryId == request.CountryId && entity.IsActive)
            .Select(entity => new CountryMstResponse(entity.CountryId)
            {
                CountryCode = entity.CountryCode, CountryId = entity.CountryId, CountryName = entity.CountryName, IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}
