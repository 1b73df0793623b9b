/*
 * Field-less request whose handler answers with a read-only list of CountryMstResponse items.
 */
namespace ECommerce.Application.CountryMst.Queries.CountryMst;

using System.Collections.Generic;
using MediatR;
using ECommerce.Application.Entities.CountryMst.Response;

public sealed record GetCountryMstsQuery
    : IRequest<IReadOnlyList<CountryMstResponse>>;
