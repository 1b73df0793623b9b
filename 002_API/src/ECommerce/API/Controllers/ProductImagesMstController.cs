/*
 * Serves product image records through MediatR, with one request type per endpoint. Queries handle
 * listing and lookup, and the writes send a command bound from the body and return its
 * CommandResult unchanged.
 */
using ECommerce.Application.Common;
using ECommerce.Application.ProductImagesMst.Commands;
using ECommerce.Application.ProductImagesMst.Queries.ProductImagesMst;
using ECommerce.Application.ProductImagesMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/product-images-mst")]
public sealed class ProductImagesMstController : ControllerBase
{
    private readonly IMediator _mediator;
    public ProductImagesMstController(IMediator mediator) => _mediator = mediator;

    /// <summary>
    /// productId is optional and comes from the query string: ?productId=5 passes 5, and leaving it
    /// out passes null.
    /// </summary>
    [HttpGet]
    public Task<IReadOnlyList<ProductImagesMstResponse>> GetAll([FromQuery] long? productId, CancellationToken token) =>
        _mediator.Send(new GetProductImagesMstsQuery(productId), token);

    /// <summary>
    /// The :long constraint means a non-numeric id such as /abc matches no route and never reaches
    /// this method.
    /// </summary>
    [HttpGet("{id:long}")]
    public async Task<ActionResult<ProductImagesMstResponse>> GetById(long id, CancellationToken token)
    {
        var result = await _mediator.Send(new GetProductImagesMstByIdQuery(id), token);
        return result is not null ? Ok(result) : NotFound();
    }

    [HttpPost]
    public Task<CommandResult<ProductImagesMstResponse>> Create(CreateProductImagesMstCommand command, CancellationToken token) => _mediator.Send(command, token);

    [HttpPut]
    public Task<CommandResult<ProductImagesMstResponse>> Update(UpdateProductImagesMstCommand command, CancellationToken token) => _mediator.Send(command, token);

    [HttpDelete]
    public Task<CommandResult<ProductImagesMstResponse>> Delete(DeleteProductImagesMstCommand command, CancellationToken token) => _mediator.Send(command, token);
}
