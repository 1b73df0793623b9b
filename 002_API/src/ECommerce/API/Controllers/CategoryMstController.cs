/*
 * Publishes category master CRUD endpoints as thin wrappers over MediatR. Each action builds or
 * forwards one request, awaits its handler and returns the value, with a not-found check only on
 * the by-id read. Validation, persistence and outcome reporting all live in the handlers and in
 * the CommandResult they return.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using ECommerce.Application.CategoryMst.Commands;
using ECommerce.Application.CategoryMst.Response;
using ECommerce.Application.CategoryMst.Queries.CategoryMst;
using ECommerce.Application.Common;

namespace ECommerce.API.Controllers;

/// Only Mediator Send() in controllers. Thin orchestration.
[ApiController]
[Route("api/category-mst")]
public sealed class CategoryMstController : ControllerBase
{
    private readonly IMediator _mediator;
    /// <summary>
    /// The mediator is assigned once at construction and only read afterwards, so the field can
    /// stay readonly.
    /// </summary>
    public CategoryMstController(IMediator mediator) => _mediator = mediator;

    /// GetAll — GET /api/category-mst
    [HttpGet]
    public Task<IReadOnlyList<CategoryMstResponse>> GetAll(CancellationToken token) =>
        _mediator.Send(new GetCategoryMstsQuery(), token);

    /// GetById — GET /api/category-mst/{id}
    [HttpGet("{id:long}")]
    public async Task<ActionResult<CategoryMstResponse>> GetById(long id, CancellationToken token)
    {
        // The route value is wrapped in a query record, and the request body plays no part in
        // selecting the category.
        CategoryMstResponse? result = await _mediator.Send(new GetCategoryMstByIdQuery(id), token);
        // For example, GET /api/category-mst/5 returns 200 with category 5 when the handler finds
        // it and 404 when it returns null.
        return result is not null ? Ok(result) : NotFound();
    }

    /// Create — POST /api/category-mst
    [HttpPost]
    public Task<CommandResult<CategoryMstResponse>> Create(CreateCategoryMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    /// Update — PUT /api/category-mst
    [HttpPut]
    public Task<CommandResult<CategoryMstResponse>> Update(UpdateCategoryMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    /// Delete — DELETE /api/category-mst
    [HttpDelete]
    public Task<CommandResult<CategoryMstResponse>> Delete(DeleteCategoryMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);
}
