/*
 * Inserts a new cart item row from a caller-supplied entity and answers with a result carrying its
 * key; the validator only requires that an entity is present, so no field values are checked here.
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

public sealed record CreateCartItemMstCommand(ECommerce.Domain.Entities.CartItemMst Entity) : IRequest<CommandResult<CartItemMstResponse>>;

public sealed class CreateCartItemMstCommandHandler : IRequestHandler<CreateCartItemMstCommand, CommandResult<CartItemMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public CreateCartItemMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<CartItemMstResponse>> Handle(CreateCartItemMstCommand request, CancellationToken cancellationToken)
    {
        _context.CartItemMsts.Add(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);

        // The id is read only after SaveChangesAsync, because a database-generated key is written
        // back onto the entity during the save; read before the save it would still hold its
        // default value.
        return new CommandResult<CartItemMstResponse>(
            true,
            new CartItemMstResponse(request.Entity.CItemId),
            "CartItemMst created.");
    }
}

public sealed class CreateCartItemMstCommandValidator : AbstractValidator<CreateCartItemMstCommand>
{
    public CreateCartItemMstCommandValidator() =>
        RuleFor(command => command.Entity).NotNull();
}
