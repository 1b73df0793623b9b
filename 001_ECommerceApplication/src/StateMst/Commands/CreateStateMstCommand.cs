/*
 * Creates a state record by adding the caller-supplied entity to the context and saving it, behind
 * a validator that only checks the entity is present.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.StateMst.Response;
using FluentValidation;
using MediatR;
using ECommerce.Domain.Entities;
using ECommerce.Domain.Common;

namespace ECommerce.Application.StateMst.Commands;

public sealed record CreateStateMstCommand(ECommerce.Domain.Entities.StateMst Entity) : IRequest<CommandResult<StateMstResponse>>;

public sealed class CreateStateMstCommandHandler(IApplicationDbContext context) : IRequestHandler<CreateStateMstCommand, CommandResult<StateMstResponse>>
{
    public async Task<CommandResult<StateMstResponse>> Handle(CreateStateMstCommand request, CancellationToken cancellationToken)
    {
        context.StateMsts.Add(request.Entity);
        // StateId is read only after the save, so the response carries whatever key the save
        // assigned.
        await context.SaveChangesAsync(cancellationToken);
        return new CommandResult<StateMstResponse>(true, new StateMstResponse(request.Entity.StateId), "StateMst created.");
    }
}

public sealed class CreateStateMstCommandValidator : AbstractValidator<CreateStateMstCommand>
{
    /// <summary>
    /// No field-level checks run here, so the entity is stored as given.
    /// </summary>
    public CreateStateMstCommandValidator() => RuleFor(command => command.Entity).NotNull();
}
