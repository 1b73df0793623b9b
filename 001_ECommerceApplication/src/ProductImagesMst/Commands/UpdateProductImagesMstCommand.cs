/*
 * Request to replace the stored values of the product image with key Id by those of Entity.
 */
using ECommerce.Application.Common;
using MediatR;

namespace ECommerce.Application.ProductImagesMst.Commands;

public sealed record UpdateProductImagesMstCommand(long Id, ECommerce.Domain.Entities.ProductImagesMst Entity)
    : IRequest<CommandResult<ECommerce.Application.ProductImagesMst.Response.ProductImagesMstResponse>>;
