/*
 * MediatR request to create a VariantOptionMst, answered with a CommandResult-wrapped response.
 */
using ECommerce.Application.Common;
using ECommerce.Application.VariantOptionMst.Response;
using ECommerce.Domain.Entities;
using MediatR;

namespace ECommerce.Application.VariantOptionMst.Commands;

/// <summary>
/// The entity type is fully qualified because VariantOptionMst here also names the enclosing
/// namespace.
/// </summary>
public sealed record CreateVariantOptionMstCommand(ECommerce.Domain.Entities.VariantOptionMst Entity) : IRequest<CommandResult<VariantOptionMstResponse>>;
