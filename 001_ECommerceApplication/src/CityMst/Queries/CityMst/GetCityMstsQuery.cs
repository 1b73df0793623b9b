/*
 * Carries no fields; its handler returns the city list as CityMstResponse items.
 */
namespace ECommerce.Application.CityMst.Queries.CityMst;

using System.Collections.Generic;
using ECommerce.Application.CityMst.Response;
using MediatR;

public sealed record GetCityMstsQuery
    : IRequest<IReadOnlyList<CityMstResponse>>;
