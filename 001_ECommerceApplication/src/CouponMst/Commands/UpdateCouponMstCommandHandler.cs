/*
 * Overwrites a stored coupon with the values in the command, keyed by the command's Id, and saves.
 * The entity from FindAsync is tracked, so editing its properties is enough for SaveChangesAsync
 * to write them. A missing id returns a failed result.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;

namespace ECommerce.Application.CouponMst.Commands;

public sealed class UpdateCouponMstCommandHandler : IRequestHandler<UpdateCouponMstCommand, CommandResult<CouponMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public UpdateCouponMstCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<CommandResult<CouponMstResponse>> Handle(
        UpdateCouponMstCommand request,
        CancellationToken cancellationToken)
    {
        var entity = await _context.CouponMsts.FindAsync([request.Id], cancellationToken);
        var response = new CouponMstResponse(request.Id);

        // Only a missing row fails here; IsDeleted is not checked, so a soft-deleted coupon can
        // still be updated.
        if (entity is null)
        {
            return new CommandResult<CouponMstResponse>(false, response, "CouponMst was not found.");
        }

        // Every field is replaced, including UsedCount, so a request value that is null or zero
        // overwrites the stored one.
        entity.CouponCode = request.Entity.CouponCode;
        entity.CouponDescription = request.Entity.CouponDescription;
        entity.DiscountType = request.Entity.DiscountType;
        entity.DiscountValue = request.Entity.DiscountValue;
        entity.MinimumOrderAmount = request.Entity.MinimumOrderAmount;
        entity.MaximumDiscount = request.Entity.MaximumDiscount;
        entity.UsageLimit = request.Entity.UsageLimit;
        entity.UsedCount = request.Entity.UsedCount;
        // As in create, the dates are marked as UTC without shifting the clock time.
        entity.StartsOn = DateTime.SpecifyKind(request.Entity.StartsOn, DateTimeKind.Utc);
        entity.ExpiresOn = DateTime.SpecifyKind(request.Entity.ExpiresOn, DateTimeKind.Utc);
        entity.IsActive = request.Entity.IsActive;
        // ModifiedOn comes from the server clock, never from the request.
        entity.ModifiedOn = DateTime.UtcNow;
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<CouponMstResponse>(true, response, "CouponMst updated.");
    }
}
