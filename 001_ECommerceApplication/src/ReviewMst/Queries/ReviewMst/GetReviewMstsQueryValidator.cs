/*
 * Defines no rules, so every GetReviewMstsQuery passes validation.
 */
using FluentValidation;

namespace ECommerce.Application.ReviewMst.Queries.ReviewMst;

public sealed class GetReviewMstsQueryValidator : AbstractValidator<GetReviewMstsQuery>
{
}
