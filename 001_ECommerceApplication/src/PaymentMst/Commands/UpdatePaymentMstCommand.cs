/*
 * Replaces a stored payment record with the entity sent in the command and keeps only its creation
 * audit fields. The handler sets the command id on the payload and loads the current row to
 * confirm it exists and to copy CreatedBy and CreatedOn. It then detaches that row, attaches the
 * payload as modified and saves. A missing row yields a failed CommandResult.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.PaymentMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.PaymentMst.Commands;

public sealed record UpdatePaymentMstCommand(long Id, ECommerce.Domain.Entities.PaymentMst Entity) : IRequest<CommandResult<PaymentMstResponse>>;

public sealed class UpdatePaymentMstCommandHandler : IRequestHandler<UpdatePaymentMstCommand, CommandResult<PaymentMstResponse>>
{
    private readonly IApplicationDbContext _context;
    public UpdatePaymentMstCommandHandler(IApplicationDbContext context) => _context = context;
    
    public async Task<CommandResult<PaymentMstResponse>> Handle(UpdatePaymentMstCommand request, CancellationToken cancellationToken)
    {
        // The id from the command overrides any key already set on the payload, so the two cannot
        // disagree.
        request.Entity.PmtId = request.Id;
        // The lookup confirms the row exists; of its values only who created it and when are kept.
        var entity = await _context.PaymentMsts.FindAsync(new object[] { request.Id }, cancellationToken);
        var response = new PaymentMstResponse(request.Id);
        
        if (entity is null)
            return new CommandResult<PaymentMstResponse>(false, response, "PaymentMst was not found.");

        request.Entity.CreatedBy = entity.CreatedBy;
        request.Entity.CreatedOn = entity.CreatedOn;
        // FindAsync leaves the loaded row tracked. Detaching it first lets Update attach the
        // payload with the same key without EF Core reporting an identity conflict.
        _context.PaymentMsts.Entry(entity).State = EntityState.Detached;
        // Every other column is taken from the payload, so fields the caller leaves unset overwrite
        // stored values.
        _context.PaymentMsts.Update(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<PaymentMstResponse>(true, response, "PaymentMst updated.");
    }
}

public sealed class UpdatePaymentMstCommandValidator : AbstractValidator<UpdatePaymentMstCommand>
{
    public UpdatePaymentMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        // Handle writes to Entity on its first line without a null check.
        RuleFor(command => command.Entity).NotNull();
    }
}
