/*
 * Holds no rules, so every instance of the list query passes validation.
 */
using FluentValidation;

namespace ECommerce.Application.CartMst.Queries.CartMst;

public sealed class GetCartMstsQueryValidator : AbstractValidator<GetCartMstsQuery>
{
    public GetCartMstsQueryValidator()
    {
    }
}
