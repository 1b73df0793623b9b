/*
 * Defines a MediatR request that wraps a domain CartMst entity and is answered with a
 * CommandResult holding a CartMstResponse.
 */
using MediatR;
using ECommerce.Application.Common;
using ECommerce.Application.CartMst.Response;
using DomainEntity = ECommerce.Domain.Entities.CartMst;

namespace ECommerce.Application.CartMst.Commands;

public sealed record CreateCartMstCommand(DomainEntity Entity) : IRequest<CommandResult<CartMstResponse>>;
