using FluentValidation;

namespace ECommerce.Application.CouponCategoryMst.Queries.CouponCategoryMst;

/// <summary>
/// Accepts only ids like "12:34"; "12:0", "12" or "a:b" fail, so lookups never reach a parse error.
/// </summary>
public sealed class GetCouponCategoryMstByIdQueryValidator : AbstractValidator<GetCouponCategoryMstByIdQuery>
{
    public GetCouponCategoryMstByIdQueryValidator()
    {
        // The query Id is the encoded composite key, not a standalone natural key.
        RuleFor(command => command.Id)
            .Must(v => v is not null && v.Split(':') is { Length: 2 } parts && long.TryParse(parts[0], out var couponId) && couponId > 0 && long.TryParse(parts[1], out var categoryId) && categoryId > 0)
            .WithMessage("Id must contain two positive long identifiers separated by ':'.");
    }
}
