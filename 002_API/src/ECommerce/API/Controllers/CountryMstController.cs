/*
 * Routes country requests under api/country-mst to MediatR handlers, acting as a thin HTTP adapter
 * that holds no state beyond the injected mediator.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CountryMst.Commands;
using ECommerce.Application.CountryMst.Queries.CountryMst;
using ECommerce.Application.Entities.CountryMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;
namespace ECommerce.API.Controllers;
[Route("api/country-mst")]
[ApiController]
public sealed class CountryMstController : ControllerBase
{
    private readonly IMediator mediator;
    public CountryMstController(IMediator mediator) => this.mediator = mediator;

    /// <summary>
    /// ASP.NET Core binds the token to the request's abort signal, so a client disconnect can
    /// cancel the handler's work.
    /// </summary>
    [HttpGet]
    public Task<IReadOnlyList<CountryMstResponse>> GetAll(CancellationToken token) =>
        mediator.Send(new GetCountryMstsQuery(), token);

    [HttpGet("{id:long}")]
    public async Task<ActionResult<CountryMstResponse>> GetById(long id, CancellationToken token)
    {
        var result = await mediator.Send(new GetCountryMstByIdQuery(id), token);
        return result is null ? NotFound() : Ok(result);
    }

    [HttpPost]
    public Task<CommandResult<CountryMstResponse>> Create(CreateCountryMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);

    [HttpPut]
    public Task<CommandResult<CountryMstResponse>> Update(UpdateCountryMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);

    /// <summary>
    /// Under ApiController the complex command parameter is read from the request body, so DELETE
    /// callers must send a JSON body rather than an id in the URL.
    /// </summary>
    [HttpDelete]
    public Task<CommandResult<CountryMstResponse>> Delete(DeleteCountryMstCommand command, CancellationToken token) =>
        mediator.Send(command, token);
}
