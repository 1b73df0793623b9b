/*
 * MediatR request naming an inventory row by Id, with ModifiedBy defaulting to 0 when the caller
 * leaves it out.
 */
using ECommerce.Application.Common;
using ECommerce.Application.InventoryMst.Response;
using MediatR;

namespace ECommerce.Application.InventoryMst.Commands
{
    public sealed record DeleteInventoryMstCommand(long Id, long ModifiedBy = 0) : IRequest<CommandResult<InventoryMstResponse>>;
}
