/*
 * Asks for one payment type to be deleted by its id, with an optional modifying-user value.
 */
using ECommerce.Application.Common;
using ECommerce.Application.PaymentTypeMst.Response;
using MediatR;

namespace ECommerce.Application.PaymentTypeMst.Commands;

/// <summary>
/// ModifiedBy defaults to 0 when the sender leaves it out.
/// </summary>
public sealed record DeletePaymentTypeMstCommand(long Id, long ModifiedBy = 0) : IRequest<CommandResult<PaymentTypeMstResponse>>;
