/*
 * Exposes product categories over HTTP by turning each request into a MediatR query or command and
 * returning the result. Reads return the response objects directly. The three writes take the
 * whole command from the request body and return the CommandResult unchanged, so success or
 * failure travels in that payload rather than in the status code.
 */
using ECommerce.Application.Common;
using ECommerce.Application.ProductCategoryMst.Commands;
using ECommerce.Application.ProductCategoryMst.Queries.ProductCategoryMst;
using ECommerce.Application.ProductCategoryMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/product-category-mst")]
public sealed class ProductCategoryMstController : ControllerBase
{
    private readonly IMediator _mediator;
    public ProductCategoryMstController(IMediator mediator) => _mediator = mediator;

    [HttpGet]
    public Task<IReadOnlyList<ProductCategoryMstResponse>> GetAll(CancellationToken token) =>
        _mediator.Send(new GetProductCategoryMstsQuery(), token);

    /// <summary>
    /// The id segment has no route constraint and is passed on as a string, so any value reaches
    /// the query; a null result becomes a 404.
    /// </summary>
    [HttpGet("{id}")]
    public async Task<ActionResult<ProductCategoryMstResponse>> GetById(string id, CancellationToken token)
    {
        var result = await _mediator.Send(new GetProductCategoryMstByIdQuery(id), token);
        return result is not null ? Ok(result) : NotFound();
    }

    [HttpPost]
    public Task<CommandResult<ProductCategoryMstResponse>> Create(CreateProductCategoryMstCommand command, CancellationToken token) => _mediator.Send(command, token);

    [HttpPut]
    public Task<CommandResult<ProductCategoryMstResponse>> Update(UpdateProductCategoryMstCommand command, CancellationToken token) => _mediator.Send(command, token);

    [HttpDelete]
    public Task<CommandResult<ProductCategoryMstResponse>> Delete(DeleteProductCategoryMstCommand command, CancellationToken token) => _mediator.Send(command, token);
}
