/*
 * Returns the active coupon-order rows as untracked responses, with each response's id built as
 * "CouponId:OdrId" inside the database projection. The rows are sorted by coupon and then by
 * order.
 */
using System.Linq;
using ECommerce.Application.CouponOrderMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CouponOrderMst.Queries.CouponOrderMst;

public sealed class GetCouponOrderMstsQueryHandler : IRequestHandler<GetCouponOrderMstsQuery, IReadOnlyList<CouponOrderMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetCouponOrderMstsQueryHandler(IApplicationDbContext context) => _context = context;

    /// <summary>
    /// Rows (5,30), (7,1) and (5,12) come back as (5,12), (5,30), (7,1). With no active rows the
    /// result is an empty list, not null.
    /// </summary>
    public async Task<IReadOnlyList<CouponOrderMstResponse>> Handle(GetCouponOrderMstsQuery request, CancellationToken cancellationToken)
    {
        // No native identifier: expose the composite key as a synthetic id.
        return await _context.CouponOrderMsts
            .AsNoTracking()
            .Where(entity => entity.IsActive)
            .OrderBy(entity => entity.CouponId)
            .ThenBy(entity => entity.OdrId)
            .Select(entity => new CouponOrderMstResponse(entity.CouponId + ":" + entity.OdrId)
            {
                CouponId = entity.CouponId,
                OdrId = entity.OdrId,
                AppliedAmount = entity.AppliedAmount,
                AppliedOn = entity.AppliedOn,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
    }
}
