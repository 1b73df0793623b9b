/*
 * Deactivates a payment record instead of removing it: the handler looks the row up by key, clears
 * IsActive, stamps ModifiedBy and saves. A missing row gives a failed CommandResult rather than an
 * exception. Both outcomes carry the requested id in the response. The validator requires a
 * positive Id.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.PaymentMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.PaymentMst.Commands;

/// <summary>
/// ModifiedBy defaults to 0 when the caller does not supply it.
/// </summary>
public sealed record DeletePaymentMstCommand(long Id, long ModifiedBy = 0) : IRequest<CommandResult<PaymentMstResponse>>;

public sealed class DeletePaymentMstCommandHandler : IRequestHandler<DeletePaymentMstCommand, CommandResult<PaymentMstResponse>>
{
    private readonly IApplicationDbContext _context;
    public DeletePaymentMstCommandHandler(IApplicationDbContext context) => _context = context;
    
    public async Task<CommandResult<PaymentMstResponse>> Handle(DeletePaymentMstCommand request, CancellationToken cancellationToken)
    {
        var entity = await _context.PaymentMsts.FindAsync(new object[] { request.Id }, cancellationToken);
        var response = new PaymentMstResponse(request.Id);

        if (entity is null)
            return new CommandResult<PaymentMstResponse>(false, response, "PaymentMst was not found.");

        // There is no check for a row that is already inactive, so deleting it again succeeds and
        // overwrites ModifiedBy.
        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;
        _context.PaymentMsts.Update(entity);
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<PaymentMstResponse>(true, response, "PaymentMst deactivated.");
    }
}

public sealed class DeletePaymentMstCommandValidator : AbstractValidator<DeletePaymentMstCommand>
{
    public DeletePaymentMstCommandValidator() => RuleFor(command => command.Id).GreaterThan(0);
}
