/*
 * Adds a new cart record by saving the entity carried on the command through the shared database
 * context, then returns a success result that carries only the cart's id.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CartMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;

namespace ECommerce.Application.CartMst.Commands;

public sealed class CreateCartMstCommandHandler : IRequestHandler<CreateCartMstCommand, CommandResult<CartMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public CreateCartMstCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<CommandResult<CartMstResponse>> Handle(CreateCartMstCommand request, CancellationToken cancellationToken)
    {
        _context.CartMsts.Add(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);

        // CartId is read only after the save, so a key that the database generates is already set
        // on the entity by then.
        return new CommandResult<CartMstResponse>(
            true,
            new CartMstResponse(request.Entity.CartId),
            "CartMst created.");
    }
}
