/*
 * MediatR request whose reply type is a CommandResult wrapping InventoryMstResponse.
 */
using ECommerce.Application.Common;
using ECommerce.Application.InventoryMst.Response;
using ECommerce.Domain.Entities;
using MediatR;

namespace ECommerce.Application.InventoryMst.Commands
{
    /// <summary>
    /// Fully qualified because inside this namespace InventoryMst resolves to the namespace, not
    /// the entity.
    /// </summary>
    public sealed record CreateInventoryMstCommand(ECommerce.Domain.Entities.InventoryMst Entity) : IRequest<CommandResult<InventoryMstResponse>>;
}
