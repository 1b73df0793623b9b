/*
 * Checks a product lookup by id, rejecting any PrdId that is zero or negative.
 */
using FluentValidation;

namespace ECommerce.Application.ProductMst.Queries.ProductMst;

public sealed class GetProductMstByIdQueryValidator : AbstractValidator<GetProductMstByIdQuery>
{
    public GetProductMstByIdQueryValidator()
    {
        RuleFor(command => command.PrdId).GreaterThan(0);
    }
}
