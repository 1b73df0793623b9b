/*
 * Accepts a delete command only when Id is greater than zero, so 0 and negative keys fail
 * validation.
 */
using FluentValidation;

namespace ECommerce.Application.ProductAttributeMst.Commands;

public sealed class DeleteProductAttributeMstCommandValidator : AbstractValidator<DeleteProductAttributeMstCommand>
{
    public DeleteProductAttributeMstCommandValidator() =>
        _ = RuleFor(command => command.Id).GreaterThan(0);
}
