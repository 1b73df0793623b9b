/*
 * Requires an update command with Id above zero and a non-null Entity; an Id of 0 fails.
 */
using ECommerce.Application.CountryMst.Commands;
using FluentValidation;

public sealed class UpdateCountryMstCommandValidator : AbstractValidator<UpdateCountryMstCommand>
{
    public UpdateCountryMstCommandValidator()
    {
        RuleFor(command => command.Id)
            .GreaterThan(0);

        RuleFor(command => command.Entity)
            .NotNull();
    }
}
