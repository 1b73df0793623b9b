/*
 * A FluentValidation rule extension that accepts only ids made of two positive long numbers joined
 * by one ':'. For example, "5:9" passes, while "0:9", "5" and "5:9:1" fail.
 */
using FluentValidation;

namespace ECommerce.Application.ProductCategoryMst;

internal static class ProductCategoryMstKey
{
    public static IRuleBuilderOptions<T, string> MustBeProductCategoryKey<T>(this IRuleBuilder<T, string> rule) =>
        rule.Must(key => key is not null
                && key.Split(':') is { Length: 2 } parts
                && long.TryParse(parts[0], out var productId) && productId > 0
                && long.TryParse(parts[1], out var categoryId) && categoryId > 0)
            .WithMessage("Id must contain two positive long identifiers separated by ':'.");
}
