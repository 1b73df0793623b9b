/*
 * Declares no rules, so every list query passes validation.
 */
using FluentValidation;

namespace ECommerce.Application.VariantOptionMst.Queries.VariantOptionMst;

public sealed class GetVariantOptionMstsQueryValidator : AbstractValidator<GetVariantOptionMstsQuery>
{
}
