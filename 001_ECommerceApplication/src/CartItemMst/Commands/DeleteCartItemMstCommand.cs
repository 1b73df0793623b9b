/*
 * Soft-deletes a cart item: the handler looks the row up by key, clears its active flag, stamps
 * who changed it, and reports either success or a not-found result; the validator only demands a
 * positive id.
 */
using MediatR;
using ECommerce.Application.Common;
using ECommerce.Application.CartItemMst.Response;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;

using FluentValidation;
using System.Threading;
using System.Threading.Tasks;
namespace ECommerce.Application.CartItemMst.Commands;

public sealed record DeleteCartItemMstCommand(long Id, long ModifiedBy = 0) : IRequest<CommandResult<CartItemMstResponse>>;

public sealed class DeleteCartItemMstCommandHandler : IRequestHandler<DeleteCartItemMstCommand, CommandResult<CartItemMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public DeleteCartItemMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<CartItemMstResponse>> Handle(DeleteCartItemMstCommand request, CancellationToken cancellationToken)
    {
        // FindAsync checks entities already tracked by the context before querying, and it ignores
        // the active flag, so running this again on an already inactive item still succeeds.
        ECommerce.Domain.Entities.CartItemMst? entity = await _context.CartItemMsts.FindAsync([request.Id], cancellationToken);
        var response = new CartItemMstResponse(request.Id);

        if (entity is null)
        {
            return new CommandResult<CartItemMstResponse>(false, response, "CartItemMst was not found.");
        }

        entity.IsActive = false;
        // ModifiedBy defaults to 0 when the caller omits it, and that value is written as is.
        entity.ModifiedBy = request.ModifiedBy;
        _context.CartItemMsts.Update(entity);
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<CartItemMstResponse>(true, response, "CartItemMst deactivated.");
    }
}

public sealed class DeleteCartItemMstCommandValidator : AbstractValidator<DeleteCartItemMstCommand>
{
    public DeleteCartItemMstCommandValidator() =>
        RuleFor(command => command.Id).GreaterThan(0);
}
