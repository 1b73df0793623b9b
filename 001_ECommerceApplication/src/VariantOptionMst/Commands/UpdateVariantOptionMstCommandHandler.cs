/*
 * Replaces a stored variant option with the entity sent in the request. The validator needs a
 * positive Id and a non-null Entity, and the handler confirms the row exists before saving the
 * supplied object over it.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.VariantOptionMst.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.VariantOptionMst.Commands;

public sealed class UpdateVariantOptionMstCommandValidator : AbstractValidator<UpdateVariantOptionMstCommand>
{
    public UpdateVariantOptionMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        RuleFor(command => command.Entity).NotNull();
    }
}

public sealed class UpdateVariantOptionMstCommandHandler(IApplicationDbContext context) : IRequestHandler<UpdateVariantOptionMstCommand, CommandResult<VariantOptionMstResponse>>
{
    public async Task<CommandResult<VariantOptionMstResponse>> Handle(UpdateVariantOptionMstCommand request, CancellationToken cancellationToken)
    {
        // Forcing the key to the requested Id makes the save target the row looked up below,
        // whatever key the body carried.
        request.Entity.VarOptionId = request.Id;
        var entity = await context.VariantOptionMsts.FindAsync([request.Id], cancellationToken);
        var response = new VariantOptionMstResponse(request.Id);

        if (entity is null)
        {
            return new CommandResult<VariantOptionMstResponse>(false, response, "VariantOptionMst was not found.");
        }

        // FindAsync leaves the loaded instance tracked. Detaching it lets Update attach
        // request.Entity with the same key, which EF Core would otherwise reject as a second
        // tracked instance.
        context.VariantOptionMsts.Entry(entity).State = EntityState.Detached;
        // Update marks every property modified, so every column takes the request's value.
        context.VariantOptionMsts.Update(request.Entity);
        await context.SaveChangesAsync(cancellationToken);

        return new CommandResult<VariantOptionMstResponse>(true, response, "VariantOptionMst updated.");
    }
}
