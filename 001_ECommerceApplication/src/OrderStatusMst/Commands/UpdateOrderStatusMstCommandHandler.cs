/*
 * Replaces an order status master row with the entity supplied in the command, after confirming
 * that a row with the command's id exists. The validator requires a positive id and a non-null
 * entity.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.OrderStatusMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.OrderStatusMst.Commands;

public sealed class UpdateOrderStatusMstCommandHandler(IApplicationDbContext context) : IRequestHandler<UpdateOrderStatusMstCommand, CommandResult<OrderStatusMstResponse>>
{
    public async Task<CommandResult<OrderStatusMstResponse>> Handle(UpdateOrderStatusMstCommand request, CancellationToken cancellationToken)
    {
        // The command's Id overrides any key already set on the supplied entity, so the update
        // targets request.Id.
        request.Entity.OrderStatusId = request.Id;
        // AsNoTracking keeps this existence check from attaching the stored row, which would
        // otherwise clash when Update attaches request.Entity under the same key.
        var entity = await context.OrderStatusMsts.AsNoTracking().SingleOrDefaultAsync(existing => existing.OrderStatusId == request.Id, cancellationToken);
        var response = new OrderStatusMstResponse(request.Id);
        if (entity is null) return new CommandResult<OrderStatusMstResponse>(false, response, "OrderStatusMst was not found.");

        // Update marks every property of request.Entity as modified, so fields left unset on it
        // overwrite the stored values.
        context.OrderStatusMsts.Update(request.Entity);
        await context.SaveChangesAsync(cancellationToken);
        return new CommandResult<OrderStatusMstResponse>(true, response, "OrderStatusMst updated.");
    }
}

public sealed class UpdateOrderStatusMstCommandValidator : AbstractValidator<UpdateOrderStatusMstCommand>
{
    public UpdateOrderStatusMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        RuleFor(command => command.Entity).NotNull();
    }
}
