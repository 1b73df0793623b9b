/*
 * Validation rules for the get-cart-by-id query, which require a positive CartId.
 */
using FluentValidation;

namespace ECommerce.Application.CartMst.Queries.CartMst;

public sealed class GetCartMstByIdQueryValidator : AbstractValidator<GetCartMstByIdQuery>
{
    public GetCartMstByIdQueryValidator()
    {
        RuleFor(command => command.CartId).GreaterThan(0);
    }
}
