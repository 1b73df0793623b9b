/*
 * Rejects a create command whose Entity is null before it reaches the handler.
 */
using FluentValidation;

namespace ECommerce.Application.PaymentTypeMst.Commands;

public sealed class CreatePaymentTypeMstCommandValidator : AbstractValidator<CreatePaymentTypeMstCommand>
{
    public CreatePaymentTypeMstCommandValidator()
    {
        RuleFor(command => command.Entity).NotNull();
    }
}
