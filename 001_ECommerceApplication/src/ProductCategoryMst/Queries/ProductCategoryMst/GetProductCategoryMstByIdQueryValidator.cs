/*
 * Validates a by-id query by applying the MustBeProductCategoryKey rule to its Id, and checks
 * nothing else.
 */
using FluentValidation;

namespace ECommerce.Application.ProductCategoryMst.Queries.ProductCategoryMst
{
    public sealed class GetProductCategoryMstByIdQueryValidator : AbstractValidator<GetProductCategoryMstByIdQuery>
    {
        public GetProductCategoryMstByIdQueryValidator() =>
            RuleFor(command => command.Id).MustBeProductCategoryKey();
    }
}
