/*
 * Overwrites an existing inventory row with the values sent in the command. The handler loads the
 * tracked row by key, copies the payload's values onto it and saves. A missing row gives a failed
 * result instead of an exception. The validator requires a positive Id and a non-null payload.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.InventoryMst.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.InventoryMst.Commands;

public sealed class UpdateInventoryMstCommandHandler(IApplicationDbContext context)
    : IRequestHandler<UpdateInventoryMstCommand, CommandResult<InventoryMstResponse>>
{
    private readonly IApplicationDbContext _context = context;

    public async Task<CommandResult<InventoryMstResponse>> Handle(
        UpdateInventoryMstCommand request,
        CancellationToken cancellationToken)
    {
        var entity = await _context.InventoryMsts.FindAsync(new object[] { request.Id }, cancellationToken);
        // Built before the lookup so that the not-found result still reports the requested Id.
        var response = new InventoryMstResponse(request.Id);

        if (entity is null)
        {
            return new CommandResult<InventoryMstResponse>(false, response, "InventoryMst was not found.");
        }

        // Forces the payload's key to match the requested Id so that SetValues leaves the tracked
        // row's key unchanged. This also changes the command's own entity.
        request.Entity.InventoryId = request.Id;
        _context.InventoryMsts.Entry(entity).CurrentValues.SetValues(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<InventoryMstResponse>(true, response, "InventoryMst updated.");
    }
}

public sealed class UpdateInventoryMstCommandValidator : AbstractValidator<UpdateInventoryMstCommand>
{
    public UpdateInventoryMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        RuleFor(command => command.Entity).NotNull();
    }
}
