/*
 * MediatR commands to create, update and delete a country, each answered with a CommandResult
 * wrapping a CountryMstResponse.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Entities.CountryMst.Response;
using ECommerce.Domain.Entities;
using MediatR;

namespace ECommerce.Application.CountryMst.Commands;

/// <summary>
/// The entity type is fully qualified because a bare CountryMst inside this namespace resolves to
/// the enclosing ECommerce.Application.CountryMst namespace, not the type.
/// </summary>
public sealed record CreateCountryMstCommand(ECommerce.Domain.Entities.CountryMst Entity) : IRequest<CommandResult<CountryMstResponse>>;
public sealed record UpdateCountryMstCommand(long Id, ECommerce.Domain.Entities.CountryMst Entity)
        : IRequest<CommandResult<CountryMstResponse>>;
/// <summary>
/// ModifiedBy is 0 when the caller leaves it out.
/// </summary>
public sealed record DeleteCountryMstCommand(long Id, long ModifiedBy = 0) : IRequest<CommandResult<CountryMstResponse>>;
