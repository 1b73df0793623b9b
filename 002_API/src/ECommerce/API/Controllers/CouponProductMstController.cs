/*
 * Gives HTTP access to coupon-product records by delegating to MediatR handlers; GetAll and the
 * write actions return handler output unchanged, while GetById adds a 404 for a missing record.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponProductMst.Commands;
using ECommerce.Application.CouponProductMst.Queries.CouponProductMst;
using ECommerce.Application.CouponProductMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;
namespace ECommerce.API.Controllers;
[ApiController]
[Route("api/coupon-product-mst")]
public sealed class CouponProductMstController : ControllerBase
{
    private readonly IMediator mediator;
    public CouponProductMstController(IMediator mediator) => this.mediator = mediator;

    [HttpGet]
    public Task<IReadOnlyList<CouponProductMstResponse>> GetAll(CancellationToken token) =>
        mediator.Send(new GetCouponProductMstsQuery(), token);

    /// <summary>
    /// Keys are strings with no route constraint, so every id value is passed through and only the
    /// handler's null result yields 404.
    /// </summary>
    [HttpGet("{id}")]
    public async Task<ActionResult<CouponProductMstResponse>> GetById(string id, CancellationToken token)
    {
        var result = await mediator.Send(new GetCouponProductMstByIdQuery(id), token);
        return result is null ? NotFound() : Ok(result);
    }

    [HttpPost]
    public Task<CommandResult<CouponProductMstResponse>> Create(CreateCouponProductMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);

    [HttpPut]
    public Task<CommandResult<CouponProductMstResponse>> Update(UpdateCouponProductMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);

    /// <summary>
    /// Delete takes its command from the body, not the URL, because complex parameters default to
    /// body binding under ApiController.
    /// </summary>
    [HttpDelete]
    public Task<CommandResult<CouponProductMstResponse>> Delete(DeleteCouponProductMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);
}
