/*
 * Exposes city records under api/city-mst by turning each HTTP verb into a MediatR query or
 * command and returning the handler's result, so validation, persistence and lookup logic live in
 * the handlers.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CityMst.Commands;
using ECommerce.Application.CityMst.Queries.CityMst;
using ECommerce.Application.CityMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;
namespace ECommerce.API.Controllers;
[ApiController]
[Route("api/city-mst")]
public sealed class CityMstController : ControllerBase
{
    private readonly IMediator mediator;
    public CityMstController(IMediator mediator) => this.mediator = mediator;

    [HttpGet]
    public Task<IReadOnlyList<CityMstResponse>> GetAll(CancellationToken token) =>
        mediator.Send(new GetCityMstsQuery(), token);

    /// <summary>
    /// The long constraint means a non-numeric id matches no route and yields 404 before any
    /// handler runs; a null handler result also becomes 404, otherwise 200 with the record.
    /// </summary>
    [HttpGet("{id:long}")]
    public async Task<ActionResult<CityMstResponse>> GetById(long id, CancellationToken token)
    {
        var result = await mediator.Send(new GetCityMstByIdQuery(id), token);
        return result is null ? NotFound() : Ok(result);
    }

    [HttpPost]
    public Task<CommandResult<CityMstResponse>> Create(CreateCityMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);

    [HttpPut]
    public Task<CommandResult<CityMstResponse>> Update(UpdateCityMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);

    [HttpDelete]
    public Task<CommandResult<CityMstResponse>> Delete(DeleteCityMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);
}
