/*
 * Lists every active coupon-product link as read-only responses, ordered by coupon and then by
 * product so the results come back in a stable order. The query record carries no parameters, and
 * its validator defines no rules.
 */
using ECommerce.Application.CouponProductMst.Response;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CouponProductMst.Queries.CouponProductMst;

public sealed record GetCouponProductMstsQuery : IRequest<IReadOnlyList<CouponProductMstResponse>>;

public sealed class GetCouponProductMstsQueryHandler(IApplicationDbContext context)
    : IRequestHandler<GetCouponProductMstsQuery, IReadOnlyList<CouponProductMstResponse>>
{
    private readonly IApplicationDbContext _context = context;

    public async Task<IReadOnlyList<CouponProductMstResponse>> Handle(
        GetCouponProductMstsQuery request,
        CancellationToken cancellationToken)
    {
        // AsNoTracking keeps the returned rows out of the change tracker. The projection builds
        // each identifier in the same "couponId:productId" form used by create and by the by-id
        // lookup. An empty table yields an empty list, not null.
        return await _context.CouponProductMsts
            .AsNoTracking()
            .Where(entity => entity.IsActive)
            .OrderBy(entity => entity.CouponId)
            .ThenBy(entity => entity.PrdId)
            .Select(entity => new CouponProductMstResponse(entity.CouponId + ":" + entity.PrdId)
            {
                CouponId = entity.CouponId,
                PrdId = entity.PrdId,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
    }
}

public sealed class GetCouponProductMstsQueryValidator : AbstractValidator<GetCouponProductMstsQuery>
{
}
