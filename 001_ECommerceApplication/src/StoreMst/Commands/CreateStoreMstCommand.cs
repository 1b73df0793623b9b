using ECommerce.Application.Common;
using ECommerce.Application.StoreMst.Response;
using MediatR;

namespace ECommerce.Application.StoreMst.Commands;

/// <summary>
/// CreatedBy is 0 unless the caller passes one.
/// </summary>
public sealed record CreateStoreMstCommand(
    StoreMstInput Store,
    long CreatedBy = 0) : IRequest<CommandResult<StoreMstResponse>>;
