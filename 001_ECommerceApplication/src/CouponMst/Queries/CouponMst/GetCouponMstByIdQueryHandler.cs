/*
 * Reads one coupon by id for a MediatR query. The handler turns the lookup into a single database
 * query that projects an untracked row straight into a CouponMstResponse, so no entity is loaded
 * or tracked. The validator requires CouponId to be greater than zero.
 */
using ECommerce.Application.CouponMst.Response;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CouponMst.Queries.CouponMst;

public sealed class GetCouponMstByIdQueryHandler : IRequestHandler<GetCouponMstByIdQuery, CouponMstResponse>
{
    private readonly IApplicationDbContext _context;

    public GetCouponMstByIdQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Returns null when no coupon has this id or the coupon is inactive or deleted, so such a
    /// coupon cannot be told apart from a missing one.
    /// </summary>
    public Task<CouponMstResponse> Handle(GetCouponMstByIdQuery request, CancellationToken cancellationToken)
    {
        // AsNoTracking fits this read-only projection; SingleOrDefaultAsync yields null when
        // nothing matches and throws if two or more rows match.
        return _context.CouponMsts
            .AsNoTracking()
            .Where(entity => entity.CouponId == request.CouponId && entity.IsActive && !entity.IsDeleted)
            .Select(entity => new CouponMstResponse(entity.CouponId)
            {
                CouponCode = entity.CouponCode,
                CouponDescription = entity.CouponDescription,
                DiscountType = entity.DiscountType,
                DiscountValue = entity.DiscountValue,
                MinimumOrderAmount = entity.MinimumOrderAmount,
                MaximumDiscount = entity.MaximumDiscount,
                UsageLimit = entity.UsageLimit,
                UsedCount = entity.UsedCount,
                StartsOn = entity.StartsOn,
                ExpiresOn = entity.ExpiresOn,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}

public sealed class GetCouponMstByIdQueryValidator : AbstractValidator<GetCouponMstByIdQuery>
{
    public GetCouponMstByIdQueryValidator()
    {
        // Zero and negative ids fail here, so CouponId 0 or -5 never reaches the handler through
        // this rule.
        RuleFor(command => command.CouponId).GreaterThan(0);
    }
}
