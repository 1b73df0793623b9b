/*
 * Looks up one active payment by PmtId and returns it as a response object, or null. The query
 * runs without change tracking and projects columns straight into PaymentMstResponse, so no entity
 * is loaded; the validator rejects ids below 1.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.PaymentMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.PaymentMst.Queries.PaymentMst;

public sealed record GetPaymentMstByIdQuery(long PmtId) : IRequest<PaymentMstResponse?>;

public sealed class GetPaymentMstByIdQueryHandler : IRequestHandler<GetPaymentMstByIdQuery, PaymentMstResponse?>
{
    private readonly IApplicationDbContext _context;

    public GetPaymentMstByIdQueryHandler(IApplicationDbContext context) => _context = context;

    public Task<PaymentMstResponse?> Handle(GetPaymentMstByIdQuery request, CancellationToken cancellationToken) =>
        _context.PaymentMsts
            .AsNoTracking()
            .Where(entity => entity.PmtId == request.PmtId && entity.IsActive)
            .Select(entity => new PaymentMstResponse(entity.PmtId)
            {
                OdrId = entity.OdrId,
                PmtMethodId = entity.PmtMethodId,
                TransactionId = entity.TransactionId,
                Amount = entity.Amount,
                Currency = entity.Currency,
                PmtStatus = entity.PmtStatus,
                PmtDate = entity.PmtDate,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
}

public sealed class GetPaymentMstByIdQueryValidator : AbstractValidator<GetPaymentMstByIdQuery>
{
    public GetPaymentMstByIdQueryValidator() => RuleFor(command => command.PmtId).GreaterThan(0);
}
