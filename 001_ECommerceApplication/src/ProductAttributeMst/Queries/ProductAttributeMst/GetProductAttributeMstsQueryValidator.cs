/*
 * Declares no rules, so every list query passes validation.
 */
using FluentValidation;

namespace ECommerce.Application.ProductAttributeMst.Queries.ProductAttributeMst;

public sealed class GetProductAttributeMstsQueryValidator : AbstractValidator<GetProductAttributeMstsQuery>
{
}
