/*
 * Publishes payment master records through HTTP by sending MediatR queries and commands through
 * one injected mediator. The two reads differ: the list is returned directly, while the
 * single-record read turns a null result into 404. The three writes relay the command from the
 * request body and return the handler's CommandResult unchanged.
 */
using ECommerce.Application.Common;
using ECommerce.Application.PaymentMst.Commands;
using ECommerce.Application.PaymentMst.Queries.PaymentMst;
using ECommerce.Application.PaymentMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/payment-mst")]
public sealed class PaymentMstController : ControllerBase
{
    private readonly IMediator _mediator;
    public PaymentMstController(IMediator mediator) => _mediator = mediator;

    /// <summary>
    /// The token is bound to the request's abort signal, so a client that disconnects cancels the
    /// handler's work.
    /// </summary>
    [HttpGet] public Task<IReadOnlyList<PaymentMstResponse>> GetAll(CancellationToken token) =>
        _mediator.Send(new GetPaymentMstsQuery(), token);

    [HttpGet("{id:long}")] public async Task<ActionResult<PaymentMstResponse>> GetById(long id, CancellationToken token)
    {
        var result = await _mediator.Send(new GetPaymentMstByIdQuery(id), token);
        return result is null ? NotFound() : Ok(result);
    }

    /// <summary>
    /// Returning the CommandResult object directly serializes it with status 200, so callers learn
    /// the outcome from the body's contents.
    /// </summary>
    [HttpPost] public Task<CommandResult<PaymentMstResponse>> Create(CreatePaymentMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    [HttpPut] public Task<CommandResult<PaymentMstResponse>> Update(UpdatePaymentMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    [HttpDelete] public Task<CommandResult<PaymentMstResponse>> Delete(DeletePaymentMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);
}
