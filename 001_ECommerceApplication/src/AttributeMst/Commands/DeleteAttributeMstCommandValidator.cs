/*
 * Rejects attribute deletion for an Id of zero or below, such as 0.
 */
using FluentValidation;

namespace ECommerce.Application.AttributeMst.Commands;

public sealed class DeleteAttributeMstCommandValidator : AbstractValidator<DeleteAttributeMstCommand>
{
    public DeleteAttributeMstCommandValidator() => RuleFor(command => command.Id).GreaterThan(0);
}
