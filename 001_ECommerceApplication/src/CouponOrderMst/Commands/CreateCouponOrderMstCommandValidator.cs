/*
 * Defines the FluentValidation rules for CreateCouponOrderMstCommand: a command whose Entity is
 * null fails validation, and no other property is checked.
 */
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.CouponOrderMst.Commands;

public sealed class CreateCouponOrderMstCommandValidator : AbstractValidator<CreateCouponOrderMstCommand>
{
    public CreateCouponOrderMstCommandValidator()
    {
        RuleFor(command => command.Entity).NotNull();
    }
}
