/*
 * Looks up one active coupon-order row by an id of the form "CouponId:OdrId" and projects it to a
 * response. It returns null when the id is blank, malformed or matches no active row. The id is
 * split and parsed here, and both numbers then filter the query.
 */
using System.Linq;
using ECommerce.Application.CouponOrderMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CouponOrderMst.Queries.CouponOrderMst;

public sealed class GetCouponOrderMstByIdQueryHandler : IRequestHandler<GetCouponOrderMstByIdQuery, CouponOrderMstResponse?>
{
    private readonly IApplicationDbContext _context;

    public GetCouponOrderMstByIdQueryHandler(IApplicationDbContext context) => _context = context;

    public async Task<CouponOrderMstResponse?> Handle(GetCouponOrderMstByIdQuery request, CancellationToken cancellationToken)
    {
        if (string.IsNullOrWhiteSpace(request.Id))
        {
            return null;
        }

        var parts = request.Id.Split(':');
        // Exactly two numeric parts are required: "5:12" gives coupon 5 and order 12, while
        // "5:12:3" or "5:x" returns null without querying the database.
        if (parts.Length != 2
            || !long.TryParse(parts[0], out var couponId)
            || !long.TryParse(parts[1], out var orderId))
        {
            return null;
        }

        // Rows with IsActive false are excluded, so a deactivated row reads as not found.
        // SingleOrDefaultAsync throws if more than one active row matches both keys.
        return await _context.CouponOrderMsts
            .AsNoTracking()
            .Where(entity => entity.CouponId == couponId && entity.OdrId == orderId && entity.IsActive)
            .Select(entity => new CouponOrderMstResponse(entity.CouponId + ":" + entity.OdrId)
            {
                CouponId = entity.CouponId,
                OdrId = entity.OdrId,
                AppliedAmount = entity.AppliedAmount,
                AppliedOn = entity.AppliedOn,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}
