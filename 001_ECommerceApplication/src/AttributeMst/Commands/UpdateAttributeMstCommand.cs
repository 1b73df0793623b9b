/*
 * A MediatR request pairing a key, Id, with an AttributeMst domain entity, and answered with a
 * CommandResult of AttributeMstResponse.
 */
using ECommerce.Application.AttributeMst.Response;
using ECommerce.Application.Common;
using MediatR;

namespace ECommerce.Application.AttributeMst.Commands;

public sealed record UpdateAttributeMstCommand(long Id, ECommerce.Domain.Entities.AttributeMst Entity) : IRequest<CommandResult<AttributeMstResponse>>;
