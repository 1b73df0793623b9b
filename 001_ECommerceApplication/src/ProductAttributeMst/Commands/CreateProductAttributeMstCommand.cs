/*
 * A MediatR request carrying a new ProductAttributeMst domain entity, answered with a
 * CommandResult of ProductAttributeMstResponse.
 */
using ECommerce.Application.Common;
using ECommerce.Application.ProductAttributeMst.Response;
using MediatR;

namespace ECommerce.Application.ProductAttributeMst.Commands;

public sealed record CreateProductAttributeMstCommand(ECommerce.Domain.Entities.ProductAttributeMst Entity) : IRequest<CommandResult<ProductAttributeMstResponse>>;
