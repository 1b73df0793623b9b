/*
 * Rejects an address lookup whose AddressId is zero or negative, such as 0 or -3.
 */
using FluentValidation;

namespace ECommerce.Application.AddressMst.Queries.AddressMst;

public sealed class GetAddressMstByIdQueryValidator : AbstractValidator<GetAddressMstByIdQuery>
{
    public GetAddressMstByIdQueryValidator() => RuleFor(command => command.AddressId).GreaterThan(0);
}
