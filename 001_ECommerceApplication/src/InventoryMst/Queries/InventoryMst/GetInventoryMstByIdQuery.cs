/*
 * MediatR query keyed by InventoryId whose reply is a bare InventoryMstResponse rather than a
 * CommandResult.
 */
using ECommerce.Application.Common;
using ECommerce.Application.InventoryMst.Response;
using MediatR;

namespace ECommerce.Application.InventoryMst.Queries.InventoryMst;

public sealed record GetInventoryMstByIdQuery(long InventoryId) : IRequest<InventoryMstResponse>;
