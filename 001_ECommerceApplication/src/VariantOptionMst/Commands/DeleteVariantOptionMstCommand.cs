/*
 * A MediatR command to delete the variant option with the given Id, answered with a CommandResult.
 */
using ECommerce.Application.Common;
using ECommerce.Application.VariantOptionMst.Response;
using ECommerce.Domain.Entities;
using MediatR;

namespace ECommerce.Application.VariantOptionMst.Commands;

public sealed record DeleteVariantOptionMstCommand(
    long Id,
    long ModifiedBy = 0) : IRequest<CommandResult<VariantOptionMstResponse>>;
