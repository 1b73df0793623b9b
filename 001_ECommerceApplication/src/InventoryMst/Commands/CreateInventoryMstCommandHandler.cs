/*
 * Saves a new inventory record from the command's entity and reports success, with that record's
 * id in the response.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.InventoryMst.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.InventoryMst.Commands;

public sealed class CreateInventoryMstCommandHandler(IApplicationDbContext context) : IRequestHandler<CreateInventoryMstCommand, CommandResult<InventoryMstResponse>>
{
    public async Task<CommandResult<InventoryMstResponse>> Handle(CreateInventoryMstCommand request, CancellationToken cancellationToken)
    {
        // The id is read after SaveChangesAsync, so a key that the store generates on insert is
        // the one that reaches the response.
        context.InventoryMsts.Add(request.Entity);
        await context.SaveChangesAsync(cancellationToken);

        return new CommandResult<InventoryMstResponse>(
            true,
            new InventoryMstResponse(request.Entity.InventoryId),
            "InventoryMst created.");
    }
}
