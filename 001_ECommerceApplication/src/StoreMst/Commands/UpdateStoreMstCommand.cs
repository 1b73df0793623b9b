/*
 * A MediatR request carrying store changes, answered by a CommandResult of StoreMstResponse.
 */
using ECommerce.Application.Common;
using ECommerce.Application.StoreMst.Response;
using MediatR;

namespace ECommerce.Application.StoreMst.Commands;

/// <summary>
/// ModifiedBy is 0 when the caller omits it.
/// </summary>
public sealed record UpdateStoreMstCommand(
    long StoreId,
    StoreMstInput Store,
    long ModifiedBy = 0) : IRequest<CommandResult<StoreMstResponse>>;
