/*
 * A MediatR request that carries an RvuId and is answered with a ReviewMstResponse.
 */
using ECommerce.Application.Common;
using ECommerce.Application.ReviewMst.Response;
using MediatR;

namespace ECommerce.Application.ReviewMst.Queries.ReviewMst;

public sealed record GetReviewMstByIdQuery(
   long RvuId) : IRequest<ReviewMstResponse>;
