/*
 * Creates a payment record from an entity the caller supplies whole: the handler adds it to
 * PaymentMsts, saves, and returns a success result holding its PmtId.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.PaymentMst.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.PaymentMst.Commands;

public sealed record CreatePaymentMstCommand(ECommerce.Domain.Entities.PaymentMst Entity) : IRequest<CommandResult<PaymentMstResponse>>;

public sealed class CreatePaymentMstCommandHandler : IRequestHandler<CreatePaymentMstCommand, CommandResult<PaymentMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public CreatePaymentMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<PaymentMstResponse>> Handle(CreatePaymentMstCommand request, CancellationToken cancellationToken)
    {
        _context.PaymentMsts.Add(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);
        // PmtId is read after saving, so a key the store generates during the save is the one
        // returned; a failed save throws before any result is built.
        return new CommandResult<PaymentMstResponse>(true, new PaymentMstResponse(request.Entity.PmtId), "PaymentMst created.");
    }
}

public sealed class CreatePaymentMstCommandValidator : AbstractValidator<CreatePaymentMstCommand>
{
    public CreatePaymentMstCommandValidator() => RuleFor(command => command.Entity).NotNull();
}
