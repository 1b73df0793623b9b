/*
 * Soft-deletes an order status master row by clearing its active flag and recording who made the
 * change, rather than removing the row. The response carries only the id.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.OrderStatusMst.Response;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.OrderStatusMst.Commands;

public sealed class DeleteOrderStatusMstCommandHandler(IApplicationDbContext context) : IRequestHandler<DeleteOrderStatusMstCommand, CommandResult<OrderStatusMstResponse>>
{
    public async Task<CommandResult<OrderStatusMstResponse>> Handle(DeleteOrderStatusMstCommand request, CancellationToken cancellationToken)
    {
        // FindAsync returns a tracked entity, so the flag and ModifiedBy changes below are what
        // SaveChangesAsync writes. An unknown id returns a failure result and saves nothing.
        var entity = await context.OrderStatusMsts.FindAsync([request.Id], cancellationToken);
        var response = new OrderStatusMstResponse(request.Id);
        if (entity is null) return new CommandResult<OrderStatusMstResponse>(false, response, "OrderStatusMst was not found.");

        // Deactivating a row that is already inactive still saves and reports success.
        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;
        context.OrderStatusMsts.Update(entity);
        await context.SaveChangesAsync(cancellationToken);
        return new CommandResult<OrderStatusMstResponse>(true, response, "OrderStatusMst deactivated.");
    }
}

public sealed class DeleteOrderStatusMstCommandValidator : AbstractValidator<DeleteOrderStatusMstCommand>
{
    public DeleteOrderStatusMstCommandValidator() => RuleFor(command => command.Id).GreaterThan(0);
}
