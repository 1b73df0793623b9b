/*
 * A MediatR request with the key Id and a ModifiedBy that defaults to 0 when the caller omits it.
 */
using ECommerce.Application.Common;
using ECommerce.Application.ProductAttributeMst.Response;
using MediatR;

namespace ECommerce.Application.ProductAttributeMst.Commands;

public sealed record DeleteProductAttributeMstCommand(long Id, long ModifiedBy = 0) : IRequest<CommandResult<ProductAttributeMstResponse>>;
