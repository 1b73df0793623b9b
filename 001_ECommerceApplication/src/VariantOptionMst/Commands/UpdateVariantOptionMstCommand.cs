/*
 * A MediatR command that carries a variant option Id and a whole domain entity as the update,
 * answered with a CommandResult.
 */
using ECommerce.Application.Common;
using ECommerce.Application.VariantOptionMst.Response;
using ECommerce.Domain.Common;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.VariantOptionMst.Commands;

public sealed record UpdateVariantOptionMstCommand(
    long Id,
    Domain.Entities.VariantOptionMst Entity) : IRequest<CommandResult<VariantOptionMstResponse>>;
