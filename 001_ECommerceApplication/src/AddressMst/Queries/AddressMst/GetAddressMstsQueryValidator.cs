/*
 * Has no rules, so every list-all-addresses request passes validation.
 */
using FluentValidation;

namespace ECommerce.Application.AddressMst.Queries.AddressMst;

public sealed class GetAddressMstsQueryValidator : AbstractValidator<GetAddressMstsQuery> { }
