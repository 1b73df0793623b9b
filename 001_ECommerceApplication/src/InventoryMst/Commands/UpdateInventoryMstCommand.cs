/*
 * MediatR request carrying a long Id alongside a full InventoryMst entity, answered with a
 * CommandResult wrapping InventoryMstResponse.
 */
using ECommerce.Application.Common;
using ECommerce.Application.InventoryMst.Response;
using ECommerce.Domain.Entities;
using MediatR;

namespace ECommerce.Application.InventoryMst.Commands;

public sealed record UpdateInventoryMstCommand(
    long Id,
    Domain.Entities.InventoryMst Entity
) : IRequest<CommandResult<InventoryMstResponse>>;
