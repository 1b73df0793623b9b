/*
 * Requires the create-review command to carry a non-null entity and checks nothing else.
 */
using FluentValidation;

namespace ECommerce.Application.ReviewMst.Commands;

public sealed class CreateReviewMstCommandValidator : AbstractValidator<CreateReviewMstCommand>
{
    public CreateReviewMstCommandValidator() => RuleFor(command => command.Entity).NotNull();
}
