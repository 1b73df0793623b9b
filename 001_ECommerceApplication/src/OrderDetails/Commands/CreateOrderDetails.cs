/*
 * Inserts a new order-detail row from the command's entity, saves it, and returns a success result
 * carrying the row's OdrDtlId. The validator only requires that the entity is present.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.OrderDetails.Response;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.OrderDetails.Commands;

public sealed class CreateOrderDetailsCommandHandler : IRequestHandler<CreateOrderDetailsCommand, CommandResult<OrderDetailsResponse>>
{
    private readonly IApplicationDbContext context;

    public CreateOrderDetailsCommandHandler(IApplicationDbContext context)
    {
        this.context = context;
    }

    public async Task<CommandResult<OrderDetailsResponse>> Handle(CreateOrderDetailsCommand request, CancellationToken cancellationToken)
    {
        context.OrderDetails.Add(request.Entity);
        await context.SaveChangesAsync(cancellationToken);

        // OdrDtlId is read after SaveChangesAsync, so a key the database assigns on insert is
        // already on the entity here. A failed save throws instead of returning a false result.
        return new CommandResult<OrderDetailsResponse>(true, new OrderDetailsResponse(request.Entity.OdrDtlId), "OrderDetails created.");
    }
}

public sealed class CreateOrderDetailsCommandValidator : AbstractValidator<CreateOrderDetailsCommand>
{
    public CreateOrderDetailsCommandValidator()
    {
        RuleFor(command => command.Entity).NotNull();
    }
}
