/*
 * MediatR request that pairs a target Id with a CartMst domain entity and is answered with a
 * CommandResult holding a CartMstResponse.
 */
using MediatR;
using ECommerce.Application.Common;
using ECommerce.Application.CartMst.Response;
using DomainEntity = ECommerce.Domain.Entities.CartMst;

namespace ECommerce.Application.CartMst.Commands;

public sealed record UpdateCartMstCommand(long Id, DomainEntity Entity) : IRequest<CommandResult<CartMstResponse>>;
