/*
 * Routes brand master CRUD calls to MediatR. The reads build either a parameterless query or an
 * id-based query, and create, update and delete pass the body-bound command straight through.
 * Results are returned as they are, except for the by-id read, which turns null into 404.
 */
using ECommerce.Application.Common;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using ECommerce.Application.BrandMst.Commands;
using ECommerce.Application.BrandMst.Queries.BrandMst;
using ECommerce.Application.BrandMst.Response;

namespace ECommerce.API.Controllers;

/// Only Mediator Send() in controllers. Thin orchestration.
[ApiController]
[Route("api/brand-mst")]
public sealed class BrandMstController : ControllerBase
{
    private readonly IMediator _mediator;

    /// <summary>
    /// The write actions return a plain CommandResult rather than an ActionResult, so the framework
    /// answers 200 and any failure the result carries is visible only in its body.
    /// </summary>
    public BrandMstController(IMediator mediator) => _mediator = mediator;

    /// GetAll — GET /api/brand-mst
    [HttpGet]
    public Task<IReadOnlyList<BrandMstResponse>> GetAll(CancellationToken token) =>
        _mediator.Send(new GetBrandMstsQuery(), token);

    /// GetById — GET /api/brand-mst/{id}
    [HttpGet("{id:long}")]
    public async Task<ActionResult<BrandMstResponse>> GetById(long id, CancellationToken token)
    {
        // A null result means no brand has that id: a missing id 7 gives 404, and a present one
        // gives 200 with the brand.
        BrandMstResponse? result = await _mediator.Send(new GetBrandMstByIdQuery(id), token);
        return result is not null ? Ok(result) : NotFound();
    }

    /// Create — POST /api/brand-mst
    [HttpPost]
    public Task<CommandResult<BrandMstResponse>> Create(CreateBrandMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    /// Update — PUT /api/brand-mst
    [HttpPut]
    public Task<CommandResult<BrandMstResponse>> Update(UpdateBrandMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    /// Delete — DELETE /api/brand-mst
    [HttpDelete]
    public Task<CommandResult<BrandMstResponse>> Delete(DeleteBrandMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);
}
