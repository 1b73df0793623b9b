/*
 * MediatR request to delete one store by id; ModifiedBy defaults to 0, and the handler answers
 * with a CommandResult wrapping a StoreMstResponse.
 */
using ECommerce.Application.Common;
using ECommerce.Application.StoreMst.Response;
using MediatR;

namespace ECommerce.Application.StoreMst.Commands
{
    public sealed record DeleteStoreMstCommand(
        long StoreId,
        long ModifiedBy = 0
    ) : IRequest<CommandResult<StoreMstResponse>>;
}
