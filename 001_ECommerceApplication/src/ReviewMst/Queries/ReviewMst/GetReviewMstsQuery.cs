/*
 * A request with no parameters; its handler returns active reviews ordered by id.
 */
using ECommerce.Application.ReviewMst.Response;
using MediatR;

namespace ECommerce.Application.ReviewMst.Queries.ReviewMst;

public sealed record GetReviewMstsQuery() : IRequest<IReadOnlyList<ReviewMstResponse>>;
