/*
 * Serves coupon records under api/coupon-mst by translating each HTTP verb into a MediatR request;
 * the controller keeps only the injected mediator, so per-request logic lives in the handlers.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponMst.Commands;
using ECommerce.Application.CouponMst.Queries.CouponMst;
using ECommerce.Application.CouponMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;
namespace ECommerce.API.Controllers;
[ApiController]
[Route("api/coupon-mst")]
public sealed class CouponMstController : ControllerBase
{
    /// <summary>
    /// Supplied by dependency injection; each Send dispatches to the handler registered for that
    /// request type.
    /// </summary>
    private readonly IMediator mediator;
    public CouponMstController(IMediator mediator) => this.mediator = mediator;

    [HttpGet]
    public Task<IReadOnlyList<CouponMstResponse>> GetAll(CancellationToken token) =>
        mediator.Send(new GetCouponMstsQuery(), token);

    [HttpGet("{id:long}")]
    public async Task<ActionResult<CouponMstResponse>> GetById(long id, CancellationToken token)
    {
        var result = await mediator.Send(new GetCouponMstByIdQuery(id), token);
        return result is null ? NotFound() : Ok(result);
    }

    [HttpPost]
    public Task<CommandResult<CouponMstResponse>> Create(CreateCouponMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);

    /// <summary>
    /// PUT targets the base route with no id segment, so the record to change is identified only by
    /// data in the bound command body.
    /// </summary>
    [HttpPut]
    public Task<CommandResult<CouponMstResponse>> Update(UpdateCouponMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);

    [HttpDelete]
    public Task<CommandResult<CouponMstResponse>> Delete(DeleteCouponMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);
}
