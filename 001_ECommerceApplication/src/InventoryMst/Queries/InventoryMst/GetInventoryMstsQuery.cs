/*
 * Defines a query with no parameters and its handler, which returns every active inventory record
 * as a response list ordered by ascending InventoryId.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.InventoryMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.InventoryMst.Queries.InventoryMst;

/// <summary>
/// Has no filters or paging, so each dispatch returns the full active set.
/// </summary>
public sealed record GetInventoryMstsQuery : IRequest<IReadOnlyList<InventoryMstResponse>>;

public sealed class GetInventoryMstsQueryHandler(IApplicationDbContext context) : IRequestHandler<GetInventoryMstsQuery, IReadOnlyList<InventoryMstResponse>>
{
    public async Task<IReadOnlyList<InventoryMstResponse>> Handle(GetInventoryMstsQuery request, CancellationToken cancellationToken)
    {
        return await context.InventoryMsts
            .AsNoTracking()
            .Where(entity => entity.IsActive)
            .OrderBy(entity => entity.InventoryId)
            .Select(entity => new InventoryMstResponse(entity.InventoryId)
            {
                PrdId = entity.PrdId,
                VarId = entity.VarId,
                Quantity = entity.Quantity,
                ReservedQty = entity.ReservedQty,
                ReorderLevel = entity.ReorderLevel,
                ReorderQty = entity.ReorderQty,
                WarehouseLocation = entity.WarehouseLocation,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
    }
}
