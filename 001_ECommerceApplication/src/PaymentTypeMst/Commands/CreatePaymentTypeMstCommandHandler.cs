/*
 * Stores a new payment type row from the command's entity and saves it at once. The reply then
 * carries the entity's PmtTypeId, read after SaveChangesAsync so any key value set while saving is
 * the one returned.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.PaymentTypeMst.Response;
using MediatR;

namespace ECommerce.Application.PaymentTypeMst.Commands;

public sealed class CreatePaymentTypeMstCommandHandler(IApplicationDbContext context)
    : IRequestHandler<CreatePaymentTypeMstCommand, CommandResult<PaymentTypeMstResponse>>
{
    public async Task<CommandResult<PaymentTypeMstResponse>> Handle(
        CreatePaymentTypeMstCommand request,
        CancellationToken cancellationToken)
    {
        context.PaymentTypeMsts.Add(request.Entity);
        await context.SaveChangesAsync(cancellationToken);

        return new CommandResult<PaymentTypeMstResponse>(
            true,
            new PaymentTypeMstResponse(request.Entity.PmtTypeId),
            "PaymentTypeMst created.");
    }
}
