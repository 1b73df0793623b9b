/*
 * MediatR request that asks for one city by its id and is answered with a CityMstResponse.
 */
using ECommerce.Application.CityMst.Response;
using MediatR;

namespace ECommerce.Application.CityMst.Queries.CityMst;

public sealed record GetCityMstByIdQuery(long CityId) : IRequest<CityMstResponse>;
