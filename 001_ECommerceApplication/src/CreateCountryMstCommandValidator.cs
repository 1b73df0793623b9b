/*
 * Requires a create command to carry an entity; a null Entity fails.
 */
using ECommerce.Application.CountryMst.Commands;
using FluentValidation;

public sealed class CreateCountryMstCommandValidator : AbstractValidator<CreateCountryMstCommand>
{
    public CreateCountryMstCommandValidator()
    {
        RuleFor(command => command.Entity)
            .NotNull();
    }
}
