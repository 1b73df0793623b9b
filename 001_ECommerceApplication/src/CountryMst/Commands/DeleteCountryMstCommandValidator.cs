/*
 * Accepts a DeleteCountryMstCommand only when its Id is greater than zero.
 */
namespace ECommerce.Application.CountryMst.Commands;

using FluentValidation;

public sealed class DeleteCountryMstCommandValidator
    : AbstractValidator<DeleteCountryMstCommand>
{
    public DeleteCountryMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
    }
}
