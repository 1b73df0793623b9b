/*
 * Returns all active variant options, ordered by VarOptionId ascending, as read-only responses
 * built without change tracking.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.VariantOptionMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.VariantOptionMst.Queries.VariantOptionMst;

public sealed class GetVariantOptionMstsQueryHandler : IRequestHandler<GetVariantOptionMstsQuery, IReadOnlyList<VariantOptionMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetVariantOptionMstsQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<IReadOnlyList<VariantOptionMstResponse>> Handle(GetVariantOptionMstsQuery request, CancellationToken cancellationToken)
    {
        return await _context.VariantOptionMsts
            .AsNoTracking()
            .Where(entity => entity.IsActive)
            .OrderBy(entity => entity.VarOptionId)
            .Select(entity => new VariantOptionMstResponse(entity.VarOptionId)
            {
                VarId = entity.VarId,
                AttributeId = entity.AttributeId,
                OptionValue = entity.OptionValue,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
    }
}
