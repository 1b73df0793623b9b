/*
 * Replaces an existing order-detail row with the entity in the command. The handler forces the
 * entity's key to the command id, checks that a row with that key exists, then writes the entity
 * and saves. A missing row gives a false result, and the validator needs a positive id and a
 * non-null entity.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.OrderDetails.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.OrderDetails.Commands;

public sealed class UpdateOrderDetailsCommandHandler : IRequestHandler<UpdateOrderDetailsCommand, CommandResult<OrderDetailsResponse>>
{
    private readonly IApplicationDbContext context;

    public UpdateOrderDetailsCommandHandler(IApplicationDbContext context)
    {
        this.context = context;
    }

    public async Task<CommandResult<OrderDetailsResponse>> Handle(UpdateOrderDetailsCommand request, CancellationToken cancellationToken)
    {
        // The command id wins over any key inside the entity, so an entity holding id 7 sent with
        // Id 3 updates row 3.
        request.Entity.OdrDtlId = request.Id;
        // AsNoTracking keeps this copy out of the change tracker, so attaching request.Entity with
        // the same key below does not clash. The check does not filter on IsActive.
        var entity = await context.OrderDetails.AsNoTracking().SingleOrDefaultAsync(existing => existing.OdrDtlId == request.Id, cancellationToken);
        var response = new OrderDetailsResponse(request.Id);

        if (entity is null)
        {
            return new CommandResult<OrderDetailsResponse>(false, response, "OrderDetails was not found.");
        }

        // Update marks every property modified, so all columns are written from request.Entity.
        context.OrderDetails.Update(request.Entity);
        await context.SaveChangesAsync(cancellationToken);

        return new CommandResult<OrderDetailsResponse>(true, response, "OrderDetails updated.");
    }
}

public sealed class UpdateOrderDetailsCommandValidator : AbstractValidator<UpdateOrderDetailsCommand>
{
    public UpdateOrderDetailsCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        RuleFor(command => command.Entity).NotNull();
    }
}
