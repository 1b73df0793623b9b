/*
 * Maps review endpoints onto MediatR. GET requests become queries, while POST, PUT and DELETE
 * forward a command bound from the JSON body. Each write returns the CommandResult without
 * choosing a status code from it.
 */
using ECommerce.Application.Common;
using ECommerce.Application.ReviewMst.Commands;
using ECommerce.Application.ReviewMst.Queries.ReviewMst;
using ECommerce.Application.ReviewMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/review-mst")]
public sealed class ReviewMstController : ControllerBase
{
    private readonly IMediator _mediator;
    public ReviewMstController(IMediator mediator) => _mediator = mediator;

    [HttpGet]
    public Task<IReadOnlyList<ReviewMstResponse>> GetAll(CancellationToken token) =>
        _mediator.Send(new GetReviewMstsQuery(), token);

    [HttpGet("{id:long}")]
    public async Task<ActionResult<ReviewMstResponse>> GetById(long id, CancellationToken token)
    {
        var result = await _mediator.Send(new GetReviewMstByIdQuery(id), token);
        // A null from the query means no review has that id, and it is reported as 404.
        return result is not null ? Ok(result) : NotFound();
    }

    [HttpPost]
    public Task<CommandResult<ReviewMstResponse>> Create(CreateReviewMstCommand command, CancellationToken token) => _mediator.Send(command, token);

    [HttpPut]
    public Task<CommandResult<ReviewMstResponse>> Update(UpdateReviewMstCommand command, CancellationToken token) => _mediator.Send(command, token);

    /// <summary>
    /// Delete carries its key in the body rather than the URL, because [ApiController] binds the
    /// complex command parameter from the body.
    /// </summary>
    [HttpDelete]
    public Task<CommandResult<ReviewMstResponse>> Delete(DeleteReviewMstCommand command, CancellationToken token) => _mediator.Send(command, token);
}
