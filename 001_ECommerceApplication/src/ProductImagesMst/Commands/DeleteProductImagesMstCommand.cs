/*
 * Request to deactivate a product image by id, recording ModifiedBy, which defaults to 0.
 */
using ECommerce.Application.Common;
using MediatR;

namespace ECommerce.Application.ProductImagesMst.Commands;

public sealed record DeleteProductImagesMstCommand(long Id, long ModifiedBy = 0)
    : IRequest<CommandResult<ECommerce.Application.ProductImagesMst.Response.ProductImagesMstResponse>>;
