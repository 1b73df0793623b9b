/*
 * Overwrites four fields of an existing payment type found by Id. The handler loads the tracked
 * entity, copies PaymentCode, PaymentName, IsActive and ModifiedBy from the request's entity, then
 * saves so change tracking writes the changes; the validator requires a positive Id and a non-null
 * entity.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.PaymentTypeMst.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.PaymentTypeMst.Commands;

public sealed record UpdatePaymentTypeMstCommand(long Id, ECommerce.Domain.Entities.PaymentTypeMst Entity) : IRequest<CommandResult<PaymentTypeMstResponse>>;

public sealed class UpdatePaymentTypeMstCommandHandler : IRequestHandler<UpdatePaymentTypeMstCommand, CommandResult<PaymentTypeMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public UpdatePaymentTypeMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<PaymentTypeMstResponse>> Handle(UpdatePaymentTypeMstCommand request, CancellationToken cancellationToken)
    {
        // The row is chosen by request.Id alone; any key set inside request.Entity is ignored.
        var entity = await _context.PaymentTypeMsts.FindAsync([request.Id], cancellationToken);
        // Built before the lookup so both the not-found and the success result carry the requested
        // Id.
        var response = new PaymentTypeMstResponse(request.Id);

        if (entity is null)
            return new CommandResult<PaymentTypeMstResponse>(false, response, "PaymentTypeMst was not found.");

        // Only these four fields change; other properties of the stored row keep their values
        // whatever request.Entity holds.
        entity.PaymentCode = request.Entity.PaymentCode;
        entity.PaymentName = request.Entity.PaymentName;
        entity.IsActive = request.Entity.IsActive;
        entity.ModifiedBy = request.Entity.ModifiedBy;

        await _context.SaveChangesAsync(cancellationToken);
        return new CommandResult<PaymentTypeMstResponse>(true, response, "PaymentTypeMst updated.");
    }
}

public sealed class UpdatePaymentTypeMstCommandValidator : AbstractValidator<UpdatePaymentTypeMstCommand>
{
    public UpdatePaymentTypeMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        RuleFor(command => command.Entity).NotNull();
    }
}
