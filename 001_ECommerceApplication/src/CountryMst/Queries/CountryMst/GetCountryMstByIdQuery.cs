/*
 * MediatR request that asks for one country by its id and is answered directly with a
 * CountryMstResponse, not a CommandResult.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Entities.CountryMst;
using ECommerce.Application.Entities.CountryMst.Response;
using ECommerce.Domain.Entities;
using MediatR;

namespace ECommerce.Application.CountryMst.Queries.CountryMst
{
    public sealed record GetCountryMstByIdQuery(long CountryId) : IRequest<CountryMstResponse>;
}
