/*
 * Requires a review id greater than zero, so an id of 0 or -5 fails validation.
 */
using FluentValidation;

namespace ECommerce.Application.ReviewMst.Queries.ReviewMst;

public sealed class GetReviewMstByIdQueryValidator : AbstractValidator<GetReviewMstByIdQuery>
{
    public GetReviewMstByIdQueryValidator() => RuleFor(command => command.RvuId).GreaterThan(0);
}
