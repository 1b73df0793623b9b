/*
 * Replaces a cart's stored values with the entity sent on the command. It first checks that the id
 * exists, then attaches the incoming entity under that id and saves it.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CartMst.Response;
using ECommerce.Application.Interfaces;
using Microsoft.EntityFrameworkCore;
using MediatR;

namespace ECommerce.Application.CartMst.Commands;

public sealed class UpdateCartMstCommandHandler : IRequestHandler<UpdateCartMstCommand, CommandResult<CartMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public UpdateCartMstCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<CommandResult<CartMstResponse>> Handle(UpdateCartMstCommand request, CancellationToken cancellationToken)
    {
        // AsNoTracking keeps the context from tracking an instance with this key, so attaching
        // request.Entity below does not clash with it. The check ignores IsActive, so inactive
        // carts can still be updated.
        var exists = await _context.CartMsts
            .AsNoTracking()
            .AnyAsync(entity => entity.CartId == request.Id, cancellationToken);
        var response = new CartMstResponse(request.Id);

        if (!exists)
        {
            return new CommandResult<CartMstResponse>(false, response, "CartMst was not found.");
        }

        // The id from the request overrides any CartId in the body, so the write always targets
        // the row that was checked.
        request.Entity.CartId = request.Id;
        // Update marks every property as modified, so each column, IsActive included, is written
        // from the incoming entity.
        _context.CartMsts.Update(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<CartMstResponse>(true, response, "CartMst updated.");
    }
}
