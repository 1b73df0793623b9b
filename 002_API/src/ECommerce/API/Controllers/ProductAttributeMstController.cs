/*
 * Handles product-attribute master records through MediatR. Standard list, lookup, create, update
 * and delete routes each send one request and return its result. An extra route lists the option
 * values of a single attribute. The id-based routes use long constraints, so only numeric segments
 * reach the lookup and option-value handlers.
 */
using ECommerce.Application.Common;
using ECommerce.Application.ProductAttributeMst.Commands;
using ECommerce.Application.ProductAttributeMst.Queries.ProductAttributeMst;
using ECommerce.Application.ProductAttributeMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/product-attribute-mst")]
public sealed class ProductAttributeMstController : ControllerBase
{
    private readonly IMediator _mediator;
    public ProductAttributeMstController(IMediator mediator) => _mediator = mediator;

    [HttpGet] public Task<IReadOnlyList<ProductAttributeMstResponse>> GetAll(CancellationToken token) =>
        _mediator.Send(new GetProductAttributeMstsQuery(), token);

    [HttpGet("{id:long}")] public async Task<ActionResult<ProductAttributeMstResponse>> GetById(long id, CancellationToken token)
    {
        var result = await _mediator.Send(new GetProductAttributeMstByIdQuery(id), token);
        // A null result means the handler found no attribute with this id and maps to 404.
        return result is null ? NotFound() : Ok(result);
    }

    /// <summary>
    /// Example: GET api/product-attribute-mst/7/option-values sends a query with attributeId 7 and
    /// returns the handler's strings as a JSON array. This route does not clash with the
    /// single-record lookup because of its extra path segment.
    /// </summary>
    [HttpGet("{attributeId:long}/option-values")] public Task<IReadOnlyList<string>> GetOptionValues(long attributeId, CancellationToken token) =>
        _mediator.Send(new GetProductAttributeOptionValuesQuery(attributeId), token);

    [HttpPost] public Task<CommandResult<ProductAttributeMstResponse>> Create(CreateProductAttributeMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    [HttpPut] public Task<CommandResult<ProductAttributeMstResponse>> Update(UpdateProductAttributeMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    /// <summary>
    /// As with PUT, the key for the delete comes from the JSON body, since the route has no id
    /// segment.
    /// </summary>
    [HttpDelete] public Task<CommandResult<ProductAttributeMstResponse>> Delete(DeleteProductAttributeMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);
}
