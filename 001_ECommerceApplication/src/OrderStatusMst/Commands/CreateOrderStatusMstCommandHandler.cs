/*
 * Inserts a new order status row from the entity carried by the command and reports its key back
 * to the caller. The handler adds the entity, saves it, and wraps its OrderStatusId in a
 * successful CommandResult. The validator only requires that an entity is present.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.Common;
using ECommerce.Application.OrderStatusMst.Response;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.OrderStatusMst.Commands;

public sealed class CreateOrderStatusMstCommandHandler : IRequestHandler<CreateOrderStatusMstCommand, CommandResult<OrderStatusMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public CreateOrderStatusMstCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<CommandResult<OrderStatusMstResponse>> Handle(CreateOrderStatusMstCommand request, CancellationToken cancellationToken)
    {
        _context.OrderStatusMsts.Add(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);

        // OrderStatusId is read after SaveChangesAsync, so a key filled in during the save is the
        // one returned.
        return new CommandResult<OrderStatusMstResponse>(true, new OrderStatusMstResponse(request.Entity.OrderStatusId), "OrderStatusMst created.");
    }
}

public sealed class CreateOrderStatusMstCommandValidator : AbstractValidator<CreateOrderStatusMstCommand>
{
    public CreateOrderStatusMstCommandValidator()
    {
        RuleFor(command => command.Entity).NotNull();
    }
}
