/*
 * MediatR request records for creating, updating and deleting a variant master, each answered by a
 * CommandResult wrapping VariantMstResponse; create and update carry a whole domain entity.
 */
using ECommerce.Application.Common;
using ECommerce.Application.VariantMst.Response;
using ECommerce.Domain.Entities;
using MediatR;

namespace ECommerce.Application.VariantMst.Commands
{
    public sealed record CreateVariantMstCommand(
        ECommerce.Domain.Entities.VariantMst Entity
    ) : IRequest<CommandResult<VariantMstResponse>>;

    public sealed record UpdateVariantMstCommand(
    long Id,
    ECommerce.Domain.Entities.VariantMst Entity
) : IRequest<CommandResult<VariantMstResponse>>;

    /// <summary>
    /// Delete carries only the id, and ModifiedBy is 0 unless the caller supplies it.
    /// </summary>
    public sealed record DeleteVariantMstCommand(
        long Id,
        long ModifiedBy = 0
    ) : IRequest<CommandResult<VariantMstResponse>>;

}
