/*
 * Serves two read-only MediatR queries over VariantMsts. One returns every active variant ordered
 * by VarId, and the other returns a single active variant by VarId or null. Both handlers use
 * AsNoTracking and project entities into VariantMstResponse inside the query, so nothing is
 * attached to the context. Inactive rows are invisible to both queries.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.VariantMst.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.VariantMst.Queries.VariantMst;

public sealed record GetVariantMstsQuery : IRequest<IReadOnlyList<VariantMstResponse>>;

public sealed class GetVariantMstsQueryValidator : AbstractValidator<GetVariantMstsQuery>
{
}

public sealed class GetVariantMstsQueryHandler(IApplicationDbContext context) : IRequestHandler<GetVariantMstsQuery, IReadOnlyList<VariantMstResponse>>
{
    public async Task<IReadOnlyList<VariantMstResponse>> Handle(GetVariantMstsQuery request, CancellationToken cancellationToken)
    {
        // An empty or fully inactive table yields an empty list, never null. Ordering by VarId
        // keeps the list order the same between calls.
        return await context.VariantMsts
            .AsNoTracking()
            .Where(entity => entity.IsActive)
            .OrderBy(entity => entity.VarId)
            .Select(entity => new VariantMstResponse(entity.VarId)
            {
                PrdId = entity.PrdId,
                VarSKU = entity.VarSKU,
                VarName = entity.VarName,
                VarPrice = entity.VarPrice,
                VarStockQty = entity.VarStockQty,
                VarWeight = entity.VarWeight,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
    }
}

public sealed class GetVariantMstByIdQueryValidator : AbstractValidator<GetVariantMstByIdQuery>
{
    public GetVariantMstByIdQueryValidator()
    {
        // Ids of 0 or below fail validation: VarId = 0 is rejected and VarId = 1 passes.
        RuleFor(command => command.VarId).GreaterThan(0);
    }
}

public sealed class GetVariantMstByIdQueryHandler(IApplicationDbContext context) : IRequestHandler<GetVariantMstByIdQuery, VariantMstResponse?>
{
    public Task<VariantMstResponse?> Handle(GetVariantMstByIdQuery request, CancellationToken cancellationToken)
    {
        // The task is returned without await. The result is null when no row matches or the
        // matching row is inactive, and SingleOrDefaultAsync throws if more than one row matches.
        return context.VariantMsts
            .AsNoTracking()
            .Where(entity => entity.VarId == request.VarId && entity.IsActive)
            .Select(entity => new VariantMstResponse(entity.VarId)
            {
                PrdId = entity.PrdId,
                VarSKU = entity.VarSKU,
                VarName = entity.VarName,
                VarPrice = entity.VarPrice,
                VarStockQty = entity.VarStockQty,
                VarWeight = entity.VarWeight,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}
