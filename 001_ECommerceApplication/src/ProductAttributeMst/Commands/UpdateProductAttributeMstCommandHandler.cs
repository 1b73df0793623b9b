/*
 * Replaces a stored product attribute with the caller's entity under the id given in the command.
 * The handler first loads the row to prove it exists, then detaches it and tracks the caller's
 * entity as modified. Finally it saves the changes.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductAttributeMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ProductAttributeMst.Commands;

public sealed class UpdateProductAttributeMstCommandHandler(IApplicationDbContext context)
    : IRequestHandler<UpdateProductAttributeMstCommand, CommandResult<ProductAttributeMstResponse>>
{
    public async Task<CommandResult<ProductAttributeMstResponse>> Handle(
        UpdateProductAttributeMstCommand request,
        CancellationToken cancellationToken)
    {
        // The command's Id overwrites any AttributeId in the body, so the update always targets
        // the row that was asked for.
        request.Entity.AttributeId = request.Id;

        // Loads the row only to check that it exists; its values are not copied into the update.
        Domain.Entities.ProductAttributeMst? entity = await context.ProductAttributeMsts.FindAsync([request.Id], cancellationToken);
        // Built before the lookup so both the failure and success results report the requested id.
        ProductAttributeMstResponse response = new(request.Id);
        if (entity is null)
        {
            // Returns without saving, leaving the database unchanged.
            return new CommandResult<ProductAttributeMstResponse>(false, response, "ProductAttributeMst was not found.");
        }

        // The loaded row is detached so the caller's entity with the same key can be attached.
        context.ProductAttributeMsts.Entry(entity).State = EntityState.Detached;
        // Update marks every property as modified, so each column is written from request.Entity,
        // including any left at default values.
        context.ProductAttributeMsts.Update(request.Entity);
        await context.SaveChangesAsync(cancellationToken);

        return new CommandResult<ProductAttributeMstResponse>(true, response, "ProductAttributeMst updated.");
    }
}
