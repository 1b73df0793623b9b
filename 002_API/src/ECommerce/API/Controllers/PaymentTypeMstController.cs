/*
 * Routes payment-type master requests to MediatR handlers. GET returns all records or one record
 * by numeric id. POST, PUT and DELETE each take a command from the request body and return the
 * handler's CommandResult. The controller keeps no state between calls other than the mediator
 * reference it receives at construction.
 */
using ECommerce.Application.Common;
using ECommerce.Application.PaymentTypeMst.Commands;
using ECommerce.Application.PaymentTypeMst.Queries.PaymentTypeMst;
using ECommerce.Application.PaymentTypeMst.Response;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace ECommerce.API.Controllers;

[ApiController]
[Route("api/payment-type-mst")]
public sealed class PaymentTypeMstController : ControllerBase
{
    private readonly IMediator _mediator;
    public PaymentTypeMstController(IMediator mediator) => _mediator = mediator;

    [HttpGet] public Task<IReadOnlyList<PaymentTypeMstResponse>> GetAll(CancellationToken token) =>
        _mediator.Send(new GetPaymentTypeMstsQuery(), token);

    [HttpGet("{id:long}")] public async Task<ActionResult<PaymentTypeMstResponse>> GetById(long id, CancellationToken token)
    {
        var result = await _mediator.Send(new GetPaymentTypeMstByIdQuery(id), token);
        // The Ok wrapper is needed because the action returns ActionResult, which lets the same
        // method produce either 200 with the record or 404.
        return result is null ? NotFound() : Ok(result);
    }

    /// <summary>
    /// ApiController rejects a body whose model state is invalid with 400 before this method runs,
    /// so the mediator only receives bound commands.
    /// </summary>
    [HttpPost] public Task<CommandResult<PaymentTypeMstResponse>> Create(CreatePaymentTypeMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    [HttpPut] public Task<CommandResult<PaymentTypeMstResponse>> Update(UpdatePaymentTypeMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);

    [HttpDelete] public Task<CommandResult<PaymentTypeMstResponse>> Delete(DeletePaymentTypeMstCommand command, CancellationToken token) =>
        _mediator.Send(command, token);
}
