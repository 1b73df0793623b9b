/*
 * Soft-deletes an order-detail row. The handler finds the row by key, clears IsActive, records
 * ModifiedBy and saves, so the list and by-id queries stop returning it. A missing row gives a
 * false result rather than an exception, and the validator rejects ids of zero or below.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.OrderDetails.Response;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.OrderDetails.Commands;

public sealed class DeleteOrderDetailsCommandHandler : IRequestHandler<DeleteOrderDetailsCommand, CommandResult<OrderDetailsResponse>>
{
    private readonly IApplicationDbContext context;

    public DeleteOrderDetailsCommandHandler(IApplicationDbContext context)
    {
        this.context = context;
    }

    public async Task<CommandResult<OrderDetailsResponse>> Handle(DeleteOrderDetailsCommand request, CancellationToken cancellationToken)
    {
        var entity = await context.OrderDetails.FindAsync(new object[] { request.Id }, cancellationToken);
        // The response carries the requested id whether or not the row exists.
        var response = new OrderDetailsResponse(request.Id);

        // A row that is already inactive is still found here and is deactivated again with a
        // success result.
        if (entity is null)
        {
            return new CommandResult<OrderDetailsResponse>(false, response, "OrderDetails was not found.");
        }

        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;
        context.OrderDetails.Update(entity);
        await context.SaveChangesAsync(cancellationToken);

        return new CommandResult<OrderDetailsResponse>(true, response, "OrderDetails deactivated.");
    }
}

public sealed class DeleteOrderDetailsCommandValidator : AbstractValidator<DeleteOrderDetailsCommand>
{
    public DeleteOrderDetailsCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
    }
}
