/*
 * Returns every active payment as response objects, sorted by ascending PmtId. The read is
 * untracked and projected inside the database query, and the request carries no parameters, so the
 * validator has no rules and accepts any instance.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.PaymentMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.PaymentMst.Queries.PaymentMst;

public sealed record GetPaymentMstsQuery : IRequest<IReadOnlyList<PaymentMstResponse>>;

public sealed class GetPaymentMstsQueryHandler : IRequestHandler<GetPaymentMstsQuery, IReadOnlyList<PaymentMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetPaymentMstsQueryHandler(IApplicationDbContext context) => _context = context;

    public async Task<IReadOnlyList<PaymentMstResponse>> Handle(GetPaymentMstsQuery request, CancellationToken cancellationToken) =>
        await _context.PaymentMsts
            .AsNoTracking()
            .Where(entity => entity.IsActive)
            .OrderBy(entity => entity.PmtId)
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
            .ToListAsync(cancellationToken);
}

public sealed class GetPaymentMstsQueryValidator : AbstractValidator<GetPaymentMstsQuery>
{
}
