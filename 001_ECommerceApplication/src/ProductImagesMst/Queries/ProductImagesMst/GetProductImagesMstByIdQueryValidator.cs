/*
 * Fails an image lookup whose id is zero or negative.
 */
using FluentValidation;

namespace ECommerce.Application.ProductImagesMst.Queries.ProductImagesMst;

public sealed class GetProductImagesMstByIdQueryValidator : AbstractValidator<GetProductImagesMstByIdQuery>
{
    public GetProductImagesMstByIdQueryValidator() => RuleFor(command => command.PrdImgId).GreaterThan(0);
}
