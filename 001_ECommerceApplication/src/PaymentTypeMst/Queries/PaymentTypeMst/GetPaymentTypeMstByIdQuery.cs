/*
 * Asks for a single payment type's response by its PmtTypeId.
 */
using ECommerce.Application.PaymentTypeMst.Response;
using MediatR;

namespace ECommerce.Application.PaymentTypeMst.Queries.PaymentTypeMst;

public sealed record GetPaymentTypeMstByIdQuery(long PmtTypeId) : IRequest<PaymentTypeMstResponse>;
