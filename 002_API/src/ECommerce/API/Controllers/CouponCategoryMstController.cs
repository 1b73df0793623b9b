/*
 * Maps coupon category CRUD onto MediatR: reads return response objects directly, and writes
 * return the handler's CommandResult unchanged with a 200 status, so the outcome the handler
 * reports travels in the body rather than the status code.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponCategoryMst.Commands;
using ECommerce.Application.CouponCategoryMst.Queries.CouponCategoryMst;
using ECommerce.Application.CouponCategoryMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;
namespace ECommerce.API.Controllers;
[ApiController]
[Route("api/coupon-category-mst")]
public sealed class CouponCategoryMstController : ControllerBase
{
    private readonly IMediator mediator;
    public CouponCategoryMstController(IMediator mediator) => this.mediator = mediator;

    [HttpGet]
    public Task<IReadOnlyList<CouponCategoryMstResponse>> GetAll(CancellationToken token) =>
        mediator.Send(new GetCouponCategoryMstsQuery(), token);

    /// <summary>
    /// Unlike the numeric-keyed controllers, the id here is an unconstrained string, so any single
    /// path segment reaches the handler and only a null result produces 404.
    /// </summary>
    [HttpGet("{id}")]
    public async Task<ActionResult<CouponCategoryMstResponse>> GetById(string id, CancellationToken token)
    {
        var result = await mediator.Send(new GetCouponCategoryMstByIdQuery(id), token);
        return result is null ? NotFound() : Ok(result);
    }

    [HttpPost]
    public Task<CommandResult<CouponCategoryMstResponse>> Create(CreateCouponCategoryMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);

    [HttpPut]
    public Task<CommandResult<CouponCategoryMstResponse>> Update(UpdateCouponCategoryMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);

    [HttpDelete]
    public Task<CommandResult<CouponCategoryMstResponse>> Delete(DeleteCouponCategoryMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);
}
