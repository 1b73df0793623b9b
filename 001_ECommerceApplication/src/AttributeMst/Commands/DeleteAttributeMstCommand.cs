/*
 * A MediatR request carrying one attribute key, Id, and answered with a CommandResult wrapping an
 * AttributeMstResponse.
 */
using ECommerce.Application.AttributeMst.Response;
using ECommerce.Application.Common;
using MediatR;

namespace ECommerce.Application.AttributeMst.Commands;

public sealed record DeleteAttributeMstCommand(long Id) : IRequest<CommandResult<AttributeMstResponse>>;
