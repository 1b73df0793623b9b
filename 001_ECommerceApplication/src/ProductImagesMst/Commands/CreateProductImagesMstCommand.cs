/*
 * Request carrying a new product image entity to insert, answered with a CommandResult.
 */
using ECommerce.Application.Common;
using MediatR;

namespace ECommerce.Application.ProductImagesMst.Commands;

public sealed record CreateProductImagesMstCommand(ECommerce.Domain.Entities.ProductImagesMst Entity)
    : IRequest<CommandResult<ECommerce.Application.ProductImagesMst.Response.ProductImagesMstResponse>>;
