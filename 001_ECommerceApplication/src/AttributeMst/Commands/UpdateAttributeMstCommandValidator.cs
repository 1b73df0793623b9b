using FluentValidation;

namespace ECommerce.Application.AttributeMst.Commands;

/// <summary>
/// Maximum lengths: name 100, slug 120, checked before trimming in the handler.
/// </summary>
public sealed class UpdateAttributeMstCommandValidator : AbstractValidator<UpdateAttributeMstCommand>
{
    public UpdateAttributeMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        // Entity must be present; the handler reads Entity members without a null check.
        RuleFor(command => command.Entity).NotNull();
        // The entity's own rules run only when there is an entity, so a missing one fails on
        // Entity alone.
        When(command => command.Entity is not null, () =>
        {
            RuleFor(command => command.Entity.AttributeName).NotEmpty().MaximumLength(100);
            RuleFor(command => command.Entity.Slug).NotEmpty().MaximumLength(120);
        });
    }
}
