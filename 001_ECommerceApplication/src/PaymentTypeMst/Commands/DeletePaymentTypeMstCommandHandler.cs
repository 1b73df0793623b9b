/*
 * Soft-deletes a payment type. The handler finds it by primary key, then marks it deleted with a
 * UTC timestamp and the caller's ModifiedBy before saving. A missing id yields an unsuccessful
 * CommandResult. The validator requires an Id above zero.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.PaymentTypeMst.Response;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.PaymentTypeMst.Commands;

public sealed class DeletePaymentTypeMstCommandHandler(IApplicationDbContext context)
    : IRequestHandler<DeletePaymentTypeMstCommand, CommandResult<PaymentTypeMstResponse>>
{
    public async Task<CommandResult<PaymentTypeMstResponse>> Handle(
        DeletePaymentTypeMstCommand request,
        CancellationToken cancellationToken)
    {
        Domain.Entities.PaymentTypeMst? entity = await context.PaymentTypeMsts.FindAsync([request.Id], cancellationToken);
        PaymentTypeMstResponse response = new(request.Id);
        if (entity is null)
        {
            return new CommandResult<PaymentTypeMstResponse>(false, response, "PaymentTypeMst was not found.");
        }

        // IsActive is left as it is; the by-id query filters out rows with IsDeleted set, so this
        // row stops appearing there.
        entity.IsDeleted = true;
        entity.DeletedOn = DateTime.UtcNow;
        entity.ModifiedBy = request.ModifiedBy;

        // FindAsync already returns a tracked entity, so Update here only ensures the state is
        // Modified before the save.
        context.PaymentTypeMsts.Update(entity);
        await context.SaveChangesAsync(cancellationToken);

        return new CommandResult<PaymentTypeMstResponse>(true, response, "PaymentTypeMst deactivated.");
    }
}

public sealed class DeletePaymentTypeMstCommandValidator : AbstractValidator<DeletePaymentTypeMstCommand>
{
    public DeletePaymentTypeMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
    }
}
