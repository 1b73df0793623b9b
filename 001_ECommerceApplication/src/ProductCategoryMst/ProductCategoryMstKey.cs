using FluentValidation;

namespace ECommerce.Application.ProductCategoryMst;

internal static class ProductCategoryMstKey
{
    /// <summary>
    /// The Id must be exactly two colon-separated parts, each a positive long; "12:0", "12:3:4" and
    /// "12" all fail.
    /// </summary>
    public static IRuleBuilderOptions<T, string> MustBeProductCategoryKey<T>(this IRuleBuilder<T, string> rule) =>
        rule.Must(v => v is not null
                && v.Split(':') is { Length: 2 } f
                && long.TryParse(f[0], out var a) && a > 0
                && long.TryParse(f[1], out var b) && b > 0)
            .WithMessage("Id must contain two positive long identifiers separated by ':'.");
}
