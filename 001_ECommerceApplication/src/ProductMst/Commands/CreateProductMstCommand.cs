/*
 * A MediatR request that carries a product entity with optional images, a primary image index and
 * variant inputs, and answers with a CommandResult wrapping a ProductMstResponse.
 */
using ECommerce.Application.Common;
using ECommerce.Application.ProductMst.Response;
using ECommerce.Domain.Entities;
using MediatR;

namespace ECommerce.Application.ProductMst.Commands;

/// <summary>
/// Images, PrimaryImageIndex and Variants default to null, so a caller can create the command with
/// only the entity.
/// </summary>
public sealed record CreateProductMstCommand(
    Domain.Entities.ProductMst Entity,
    IReadOnlyList<string>? Images = null,
    int? PrimaryImageIndex = null,
    IReadOnlyList<ProductVariantInput>? Variants = null) : IRequest<CommandResult<ProductMstResponse>>;
