/*
 * Soft-deletes a state: it looks up the record by id, flags it deleted with a UTC timestamp, and
 * reports success or not-found through a CommandResult instead of throwing.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.StateMst.Response;
using FluentValidation;
using MediatR;
using ECommerce.Domain.Entities;

namespace ECommerce.Application.StateMst.Commands;

public sealed record DeleteStateMstCommand(long Id, long ModifiedBy = 0) : IRequest<CommandResult<StateMstResponse>>;

public sealed class DeleteStateMstCommandHandler(IApplicationDbContext context) : IRequestHandler<DeleteStateMstCommand, CommandResult<StateMstResponse>>
{
    public async Task<CommandResult<StateMstResponse>> Handle(DeleteStateMstCommand request, CancellationToken cancellationToken)
    {
        var entity = await context.StateMsts.FindAsync([request.Id], cancellationToken);
        // The response echoes the requested id either way, so a caller can tell which id failed.
        var response = new StateMstResponse(request.Id);

        if (entity is null) return new CommandResult<StateMstResponse>(false, response, "StateMst was not found.");

        // The row stays in the table; the list and by-id queries skip it because they filter on
        // IsDeleted.
        entity.IsDeleted = true;
        entity.DeletedOn = DateTime.UtcNow;
        await context.SaveChangesAsync(cancellationToken);
        return new CommandResult<StateMstResponse>(true, response, "StateMst deactivated.");
    }
}

public sealed class DeleteStateMstCommandValidator : AbstractValidator<DeleteStateMstCommand>
{
    /// <summary>
    /// Ids of zero or below are rejected before the handler runs, e.g. Id = 0 fails validation.
    /// </summary>
    public DeleteStateMstCommandValidator() => RuleFor(command => command.Id).GreaterThan(0);
}
