/*
 * MediatR request carrying a domain PaymentTypeMst entity, answered with a CommandResult wrapping
 * a PaymentTypeMstResponse.
 */
using ECommerce.Application.Common;
using ECommerce.Application.PaymentTypeMst.Response;
using ECommerce.Domain.Entities;
using MediatR;

namespace ECommerce.Application.PaymentTypeMst.Commands;

public sealed record CreatePaymentTypeMstCommand(
    ECommerce.Domain.Entities.PaymentTypeMst Entity
) : IRequest<CommandResult<PaymentTypeMstResponse>>;
