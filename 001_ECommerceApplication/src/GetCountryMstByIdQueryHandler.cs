using ECommerce.Application.CountryMst.Queries.CountryMst;
using ECommerce.Application.Entities.CountryMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;

/// <summary>
/// Returns null when no row has this id or the row is inactive or deleted, because SingleOrDefaultAsync is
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
        // SingleOrDefaultAsync throws if more than one row matches.
        return _context.CountryMsts
            .AsNoTracking()
            .Where(entity => entity.CountryId == request.CountryId && entity.IsActive && !entity.IsDeleted)
            .Select(entity => new CountryMstResponse(entity.CountryId)
            {
                CountryCode = entity.CountryCode, CountryId = entity.CountryId, CountryName = entity.CountryName, IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}
