/*
 * Requires a positive target id and a non-null entity, because the update handler reads every
 * copied field from that entity.
 */
using FluentValidation;

namespace ECommerce.Application.StateMst.Commands;

public sealed class UpdateStateMstCommandValidator : AbstractValidator<UpdateStateMstCommand>
{
    public UpdateStateMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        RuleFor(command => command.Entity).NotNull();
    }
}
