/*
 * Routes product requests to MediatR queries and commands, adding a variants listing beside the
 * usual list, lookup, create, update and delete endpoints. Write endpoints return the mediator's
 * CommandResult directly, so callers read success from the body.
 */
using ECommerce.Application.Common;
using ECommerce.Application.ProductMst.Commands;
using ECommerce.Application.ProductMst.Queries.ProductMst;
using ECommerce.Application.ProductMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/product-mst")]
public sealed class ProductMstController : ControllerBase
{
    private readonly IMediator _mediator;
    public ProductMstController(IMediator mediator) => _mediator = mediator;

    [HttpGet]
    public Task<IReadOnlyList<ProductMstResponse>> GetAll(CancellationToken token) =>
        _mediator.Send(new GetProductMstsQuery(), token);

    /// <summary>
    /// The literal variants segment keeps this route apart from GetById. For example,
    /// /api/product-mst/7/variants sends GetProductVariantsQuery(7) and returns whatever list comes
    /// back, with no 404 case.
    /// </summary>
    [HttpGet("{id:long}/variants")]
    public Task<IReadOnlyList<ProductVariantResponse>> GetVariants(long id, CancellationToken token) =>
        _mediator.Send(new GetProductVariantsQuery(id), token);

    [HttpGet("{id:long}")]
    public async Task<ActionResult<ProductMstResponse>> GetById(long id, CancellationToken token)
    {
        // Only the lookup reports a missing product, by mapping a null result to 404.
        var result = await _mediator.Send(new GetProductMstByIdQuery(id), token);
        return result is not null ? Ok(result) : NotFound();
    }

    [HttpPost]
    public Task<CommandResult<ProductMstResponse>> Create(CreateProductMstCommand command, CancellationToken token) => _mediator.Send(command, token);

    [HttpPut]
    public Task<CommandResult<ProductMstResponse>> Update(UpdateProductMstCommand command, CancellationToken token) => _mediator.Send(command, token);

    [HttpDelete]
    public Task<CommandResult<ProductMstResponse>> Delete(DeleteProductMstCommand command, CancellationToken token) => _mediator.Send(command, token);
}
