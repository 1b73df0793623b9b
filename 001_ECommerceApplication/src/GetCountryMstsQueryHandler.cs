/*
 * Lists every country row not flagged as deleted, ordered by CountryId ascending, as read-only
 * responses. Inactive rows are included here, unlike the read by id, which also filters on
 * IsActive. Rows are only projected, so none are tracked.
 */
using ECommerce.Application.CountryMst.Queries.CountryMst;
using ECommerce.Application.Entities.CountryMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;

public sealed class GetCountryMstsQueryHandler : IRequestHandler<GetCountryMstsQuery, IReadOnlyList<CountryMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetCountryMstsQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<IReadOnlyList<CountryMstResponse>> Handle(GetCountryMstsQuery request, CancellationToken cancellationToken)
    {
        return await _context.CountryMsts
            .AsNoTracking()
            .Where(entity => !entity.IsDeleted)
            .OrderBy(entity => entity.CountryId)
            .Select(entity => new CountryMstResponse(entity.CountryId)
            {
                CountryId = entity.CountryId,
                CountryCode = entity.CountryCode,
                CountryName = entity.CountryName,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
    }
}
