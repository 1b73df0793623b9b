/*
 * Reads one active inventory record by id without change tracking and projects its columns into a
 * response.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.InventoryMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.InventoryMst.Queries.InventoryMst;

public sealed class GetInventoryMstByIdQueryHandler(IApplicationDbContext context) : IRequestHandler<GetInventoryMstByIdQuery, InventoryMstResponse>
{
    public Task<InventoryMstResponse> Handle(GetInventoryMstByIdQuery request, CancellationToken cancellationToken)
    {
        return context.InventoryMsts
            .AsNoTracking()
            .Where(entity => entity.InventoryId == request.InventoryId && entity.IsActive)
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
            .SingleOrDefaultAsync(cancellationToken);
    }
}
