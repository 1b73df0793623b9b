/*
 * Accepts a by-id query only when AttributeId is greater than zero; 0 and negative values fail.
 */
using FluentValidation;

namespace ECommerce.Application.ProductAttributeMst.Queries.ProductAttributeMst;

public sealed class GetProductAttributeMstByIdQueryValidator : AbstractValidator<GetProductAttributeMstByIdQuery>
{
    public GetProductAttributeMstByIdQueryValidator() =>
        _ = RuleFor(command => command.AttributeId).GreaterThan(0);
}
