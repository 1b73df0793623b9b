/*
 * Soft-deletes a cart. It loads the row by id and sets it inactive, recording who changed it, then
 * saves the change. A missing id gives a failure result rather than an exception.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CartMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;

namespace ECommerce.Application.CartMst.Commands;

public sealed class DeleteCartMstCommandHandler : IRequestHandler<DeleteCartMstCommand, CommandResult<CartMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public DeleteCartMstCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<CommandResult<CartMstResponse>> Handle(DeleteCartMstCommand request, CancellationToken cancellationToken)
    {
        // FindAsync checks entities the context is already tracking before it queries the store.
        // It does not filter on IsActive, so a cart that is already inactive is found again and
        // reported as deactivated.
        var entity = await _context.CartMsts.FindAsync(new object[] { request.Id }, cancellationToken);
        // The response carries only the requested id, for both the success and the not-found case.
        var response = new CartMstResponse(request.Id);

        if (entity is null)
        {
            return new CommandResult<CartMstResponse>(false, response, "CartMst was not found.");
        }

        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;
        _context.CartMsts.Update(entity);
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<CartMstResponse>(true, response, "CartMst deactivated.");
    }
}
