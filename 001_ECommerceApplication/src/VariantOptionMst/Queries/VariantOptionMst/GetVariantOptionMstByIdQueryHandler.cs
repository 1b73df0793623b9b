/*
 * Reads one active variant option by VarOptionId without tracking and projects it into a response,
 * or yields null when no active row has that id.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.VariantOptionMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.VariantOptionMst.Queries.VariantOptionMst;

public sealed class GetVariantOptionMstByIdQueryHandler : IRequestHandler<GetVariantOptionMstByIdQuery, VariantOptionMstResponse>
{
    private readonly IApplicationDbContext _context;

    public GetVariantOptionMstByIdQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public Task<VariantOptionMstResponse> Handle(GetVariantOptionMstByIdQuery request, CancellationToken cancellationToken)
    {
        return _context.VariantOptionMsts
            .AsNoTracking()
            .Where(entity => entity.VarOptionId == request.VarOptionId && entity.IsActive)
            .Select(entity => new VariantOptionMstResponse(entity.VarOptionId)
            {
                VarId = entity.VarId, AttributeId = entity.AttributeId, OptionValue = entity.OptionValue, IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}
