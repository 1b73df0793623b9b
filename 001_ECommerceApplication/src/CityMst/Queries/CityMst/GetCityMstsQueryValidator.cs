/*
 * Defines no rules, so every GetCityMstsQuery passes validation unchanged.
 */
namespace ECommerce.Application.CityMst.Queries.CityMst;

using FluentValidation;

public sealed class GetCityMstsQueryValidator
    : AbstractValidator<GetCityMstsQuery>
{
    public GetCityMstsQueryValidator()
    {
    }
}
