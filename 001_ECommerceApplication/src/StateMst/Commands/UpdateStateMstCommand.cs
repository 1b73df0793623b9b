using ECommerce.Application.Common;
using ECommerce.Application.StateMst.Response;
using ECommerce.Domain.Entities;
using MediatR;

namespace ECommerce.Application.StateMst.Commands;

/// <summary>Updates an existing state.</summary>
public sealed record UpdateStateMstCommand(
   long Id,
   ECommerce.Domain.Entities.StateMst Entity) : IRequest<CommandResult<StateMstResponse>>;
