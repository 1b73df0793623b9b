using ECommerce.Application.Common;
using ECommerce.Application.ProductMst.Response;
using MediatR;
using ECommerce.Domain.Entities;

namespace ECommerce.Application.ProductMst.Commands;

/// <summary>
/// Command to update an existing product.
/// </summary>
public sealed record UpdateProductMstCommand(
    long Id,
    ECommerce.Domain.Entities.ProductMst Entity,
    IReadOnlyList<string>? Images = null,
    int? PrimaryImageIndex = null,
    IReadOnlyList<ProductVariantInput>? Variants = null) : IRequest<CommandResult<ProductMstResponse>>;
