/*
 * Exposes coupon-order records under api/coupon-order-mst as a pass-through to MediatR, converting
 * only the single-record lookup's null result into HTTP 404.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponOrderMst.Commands;
using ECommerce.Application.CouponOrderMst.Queries.CouponOrderMst;
using ECommerce.Application.CouponOrderMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;
namespace ECommerce.API.Controllers;
[ApiController]
[Route("api/coupon-order-mst")]
public sealed class CouponOrderMstController : ControllerBase
{
    private readonly IMediator mediator;
    public CouponOrderMstController(IMediator mediator) => this.mediator = mediator;

    [HttpGet]
    public Task<IReadOnlyList<CouponOrderMstResponse>> GetAll(CancellationToken token) =>
        mediator.Send(new GetCouponOrderMstsQuery(), token);

    /// <summary>
    /// The string id has no route constraint, so letters, codes or digits all reach the handler,
    /// and a path ending in a bare slash falls back to the collection route instead.
    /// </summary>
    [HttpGet("{id}")]
    public async Task<ActionResult<CouponOrderMstResponse>> GetById(string id, CancellationToken token)
    {
        var result = await mediator.Send(new GetCouponOrderMstByIdQuery(id), token);
        return result is null ? NotFound() : Ok(result);
    }

    /// <summary>
    /// ApiController rejects an invalid bound command with 400 before Send runs, so the handler
    /// receives only input that passed model validation.
    /// </summary>
    [HttpPost]
    public Task<CommandResult<CouponOrderMstResponse>> Create(CreateCouponOrderMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);

    [HttpPut]
    public Task<CommandResult<CouponOrderMstResponse>> Update(UpdateCouponOrderMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);

    [HttpDelete]
    public Task<CommandResult<CouponOrderMstResponse>> Delete(DeleteCouponOrderMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);
}
