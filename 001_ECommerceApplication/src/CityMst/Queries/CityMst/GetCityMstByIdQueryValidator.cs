/*
 * Rejects a GetCityMstByIdQuery whose CityId is zero or negative, so only positive ids pass.
 */
namespace ECommerce.Application.CityMst.Queries.CityMst;

using FluentValidation;

public sealed class GetCityMstByIdQueryValidator
    : AbstractValidator<GetCityMstByIdQuery>
{
    public GetCityMstByIdQueryValidator()
    {
        RuleFor(command => command.CityId).GreaterThan(0);
    }
}
