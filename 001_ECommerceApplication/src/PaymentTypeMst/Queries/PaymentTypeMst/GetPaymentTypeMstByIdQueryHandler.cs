/*
 * Reads one payment type by id for a MediatR query. The handler projects an untracked row into a
 * PaymentTypeMstResponse inside the database query. Rows that are inactive or marked deleted come
 * back as null, just like missing ones. The validator requires PmtTypeId above zero.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.PaymentTypeMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.PaymentTypeMst.Queries.PaymentTypeMst;

public sealed class GetPaymentTypeMstByIdQueryHandler(
    IApplicationDbContext context) :
    IRequestHandler<GetPaymentTypeMstByIdQuery,
        PaymentTypeMstResponse>
{
    /// <summary>
    /// SingleOrDefaultAsync gives null when nothing matches and throws if several rows match the
    /// id.
    /// </summary>
    public Task<PaymentTypeMstResponse> Handle(
        GetPaymentTypeMstByIdQuery request,
        CancellationToken cancellationToken) =>
            context.PaymentTypeMsts
                .AsNoTracking()
                .Where(entity => entity.PmtTypeId == request.PmtTypeId && entity.IsActive == true && !entity.IsDeleted)
                .Select(entity => new PaymentTypeMstResponse(entity.PmtTypeId)
                {
                    PaymentCode = entity.PaymentCode,
                    PaymentName = entity.PaymentName,
                    IsActive = entity.IsActive
                }).SingleOrDefaultAsync(cancellationToken);
}

public sealed class GetPaymentTypeMstByIdQueryValidator : AbstractValidator<GetPaymentTypeMstByIdQuery>
{
    public GetPaymentTypeMstByIdQueryValidator()
    {
        RuleFor(command => command.PmtTypeId).GreaterThan(0);
    }
}
