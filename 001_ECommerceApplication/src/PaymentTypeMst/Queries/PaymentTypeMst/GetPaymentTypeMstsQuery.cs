/*
 * Lists payment types through MediatR, with a read-only query handler and an empty validator. The
 * handler turns each row into a response in the database query itself.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.PaymentTypeMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.PaymentTypeMst.Queries.PaymentTypeMst;

/// <summary>
/// Has no parameters, so every request asks for the same full list.
/// </summary>
public sealed record GetPaymentTypeMstsQuery() :
    IRequest<IReadOnlyList<PaymentTypeMstResponse>>;

/// <summary>
/// AsNoTracking keeps the rows out of the change tracker because nothing is saved. The result is
/// sorted by PmtTypeId in ascending order. An empty list comes back when no rows match.
/// </summary>
public sealed class GetPaymentTypeMstsQueryHandler(IApplicationDbContext context) :
    IRequestHandler<GetPaymentTypeMstsQuery, IReadOnlyList<PaymentTypeMstResponse>>
{
    /// <summary>
    /// Handles the request to get all non-deleted Payment Type records from the database.
    /// </summary>
    public async Task<IReadOnlyList<PaymentTypeMstResponse>> Handle(
        GetPaymentTypeMstsQuery request,
        CancellationToken cancellationToken) =>
            await context.PaymentTypeMsts
                .AsNoTracking()
                .Where(entity => entity.IsDeleted == false)
                .OrderBy(entity => entity.PmtTypeId)
                .Select(entity => new PaymentTypeMstResponse(entity.PmtTypeId)
                {
                    PaymentCode = entity.PaymentCode,
                    PaymentName = entity.PaymentName,
                    IsActive = entity.IsActive
                })
                .ToListAsync(cancellationToken);
}

/// <summary>
/// Declares no rules, so every instance passes validation.
/// </summary>
public sealed class GetPaymentTypeMstsQueryValidator
    : AbstractValidator<GetPaymentTypeMstsQuery>
{
}
