/*
 * Deletes softly: it looks up the order by primary key and, if found, clears IsActive, records
 * ModifiedBy and saves, leaving the row in the table. A missing order returns a failure result
 * rather than throwing. The validator rejects an Id of zero or below before any lookup.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.OrderMst.Response;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.OrderMst.Commands;

public sealed class DeleteOrderMstCommandHandler : IRequestHandler<DeleteOrderMstCommand, CommandResult<OrderMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public DeleteOrderMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<OrderMstResponse>> Handle(DeleteOrderMstCommand request, CancellationToken cancellationToken)
    {
        var entity = await _context.OrderMsts.FindAsync([request.Id], cancellationToken);
        // The response echoes the requested id in both outcomes, so the caller gets it back even
        // when no order matched.
        var response = new OrderMstResponse(request.Id);

        if (entity is null)
            return new CommandResult<OrderMstResponse>(false, response, "OrderMst was not found.");

        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;
        _context.OrderMsts.Update(entity);
        await _context.SaveChangesAsync(cancellationToken);
        return new CommandResult<OrderMstResponse>(true, response, "OrderMst deactivated.");
    }
}

public sealed class DeleteOrderMstCommandValidator : AbstractValidator<DeleteOrderMstCommand>
{
    public DeleteOrderMstCommandValidator() => RuleFor(command => command.Id).GreaterThan(0);
}
