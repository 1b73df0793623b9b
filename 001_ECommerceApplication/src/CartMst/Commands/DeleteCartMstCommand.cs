/*
 * MediatR request that names a record by Id; ModifiedBy defaults to 0 when it is omitted.
 */
using MediatR;
using ECommerce.Application.Common;
using ECommerce.Application.CartMst.Response;

namespace ECommerce.Application.CartMst.Commands;

public sealed record DeleteCartMstCommand(long Id, long ModifiedBy = 0) : IRequest<CommandResult<CartMstResponse>>;
