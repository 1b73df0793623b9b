/*
 * Deactivates an inventory record by id rather than deleting its row: IsActive becomes false,
 * ModifiedBy is stamped, and the change is saved.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.InventoryMst.Response;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.InventoryMst.Commands;

public sealed class DeleteInventoryMstCommandHandler(IApplicationDbContext context) : IRequestHandler<DeleteInventoryMstCommand, CommandResult<InventoryMstResponse>>
{
    public async Task<CommandResult<InventoryMstResponse>> Handle(DeleteInventoryMstCommand request, CancellationToken cancellationToken)
    {
        var entity = await context.InventoryMsts.FindAsync([request.Id], cancellationToken);
        var response = new InventoryMstResponse(request.Id);
        // An unknown id returns a failed result that still carries the requested id, and nothing
        // is saved.
        if (entity is null) return new CommandResult<InventoryMstResponse>(false, response, "InventoryMst was not found.");

        // FindAsync ignores IsActive, so deactivating a row that is already inactive succeeds
        // again.
        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;
        context.InventoryMsts.Update(entity);
        await context.SaveChangesAsync(cancellationToken);
        return new CommandResult<InventoryMstResponse>(true, response, "InventoryMst deactivated.");
    }
}
