/*
 * Soft-deletes a variant option. The validator requires a positive Id. The handler looks up the
 * row, sets IsActive to false and records ModifiedBy instead of removing the row, then saves.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.VariantOptionMst.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.VariantOptionMst.Commands;

public sealed class DeleteVariantOptionMstCommandValidator : AbstractValidator<DeleteVariantOptionMstCommand>
{
    public DeleteVariantOptionMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
    }
}

public sealed class DeleteVariantOptionMstCommandHandler(IApplicationDbContext context) : IRequestHandler<DeleteVariantOptionMstCommand, CommandResult<VariantOptionMstResponse>>
{
    public async Task<CommandResult<VariantOptionMstResponse>> Handle(DeleteVariantOptionMstCommand request, CancellationToken cancellationToken)
    {
        var entity = await context.VariantOptionMsts.FindAsync([request.Id], cancellationToken);
        // The response carries only the requested Id. It is built before the lookup, so the
        // failure result and the success result both return it.
        var response = new VariantOptionMstResponse(request.Id);

        // A missing row returns a failure result without calling SaveChangesAsync. A row that is
        // already inactive still succeeds.
        if (entity is null)
        {
            return new CommandResult<VariantOptionMstResponse>(false, response, "VariantOptionMst was not found.");
        }

        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;
        context.VariantOptionMsts.Update(entity);
        await context.SaveChangesAsync(cancellationToken);

        return new CommandResult<VariantOptionMstResponse>(true, response, "VariantOptionMst deactivated.");
    }
}
