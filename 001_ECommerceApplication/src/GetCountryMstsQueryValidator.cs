/*
 * Holds no rules, so any GetCountryMstsQuery is valid.
 */
using ECommerce.Application.CountryMst.Queries.CountryMst;
using FluentValidation;

public sealed class GetCountryMstsQueryValidator : AbstractValidator<GetCountryMstsQuery>
{
}
