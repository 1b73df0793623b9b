/*
 * Replaces a stored cart item with the caller's entity: the handler first confirms the key exists,
 * then forces that key onto the incoming entity and saves it as an update; the validator requires
 * a positive id and a non-null entity.
 */
using MediatR;
using ECommerce.Application.Common;
using ECommerce.Application.CartItemMst.Response;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;

using FluentValidation;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using System.Threading.Tasks;
namespace ECommerce.Application.CartItemMst.Commands;

public sealed record UpdateCartItemMstCommand(long Id, ECommerce.Domain.Entities.CartItemMst Entity) : IRequest<CommandResult<CartItemMstResponse>>;

public sealed class UpdateCartItemMstCommandHandler : IRequestHandler<UpdateCartItemMstCommand, CommandResult<CartItemMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public UpdateCartItemMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<CartItemMstResponse>> Handle(UpdateCartItemMstCommand request, CancellationToken cancellationToken)
    {
        // AsNoTracking keeps this existence check from tracking a second instance with the same
        // key; otherwise the Update call below would clash with the tracked copy.
        ECommerce.Domain.Entities.CartItemMst? entity = await _context.CartItemMsts.AsNoTracking().SingleOrDefaultAsync(existing => existing.CItemId == request.Id, cancellationToken);
        var response = new CartItemMstResponse(request.Id);

        if (entity is null)
        {
            return new CommandResult<CartItemMstResponse>(false, response, "CartItemMst was not found.");
        }

        request.Entity.CItemId = request.Id;
        // Update marks every property as modified, so each column, IsActive included, takes the
        // incoming entity's value, not just the fields that differ.
        _context.CartItemMsts.Update(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<CartItemMstResponse>(true, response, "CartItemMst updated.");
    }
}

public sealed class UpdateCartItemMstCommandValidator : AbstractValidator<UpdateCartItemMstCommand>
{
    public UpdateCartItemMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        RuleFor(command => command.Entity).NotNull();
    }
}
