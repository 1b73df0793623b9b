/*
 * Replaces an order row with the entity supplied in the command. The handler stamps request.Id
 * onto that entity and checks with an untracked query that the order exists. It then attaches the
 * entity with Update and saves. The validator requires an Id above zero and a non-null entity.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.OrderMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.OrderMst.Commands;

public sealed class UpdateOrderMstCommandHandler : IRequestHandler<UpdateOrderMstCommand, CommandResult<OrderMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public UpdateOrderMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<OrderMstResponse>> Handle(UpdateOrderMstCommand request, CancellationToken cancellationToken)
    {
        request.Entity.OdrId = request.Id;
        // AsNoTracking keeps the loaded row out of the change tracker, so attaching request.Entity
        // with the same key below does not clash with a tracked instance.
        var entity = await _context.OrderMsts.AsNoTracking().SingleOrDefaultAsync(existing => existing.OdrId == request.Id, cancellationToken);
        var response = new OrderMstResponse(request.Id);

        if (entity is null)
            return new CommandResult<OrderMstResponse>(false, response, "OrderMst was not found.");

        // Every property of the supplied entity is written, not just the ones that changed.
        _context.OrderMsts.Update(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);
        return new CommandResult<OrderMstResponse>(true, response, "OrderMst updated.");
    }
}

public sealed class UpdateOrderMstCommandValidator : AbstractValidator<UpdateOrderMstCommand>
{
    public UpdateOrderMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        RuleFor(command => command.Entity).NotNull();
    }
}
