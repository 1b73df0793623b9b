/*
 * Soft-deletes a coupon by id: it finds the row by key, flags it as deleted and stamps the time,
 * then saves. A missing or already deleted coupon returns a failed result, and the row itself is
 * never removed.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;

namespace ECommerce.Application.CouponMst.Commands;

public sealed class DeleteCouponMstCommandHandler : IRequestHandler<DeleteCouponMstCommand, CommandResult<CouponMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public DeleteCouponMstCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<CommandResult<CouponMstResponse>> Handle(
        DeleteCouponMstCommand request,
        CancellationToken cancellationToken)
    {
        // FindAsync looks up by key alone; a coupon that is already soft-deleted counts as not
        // found, so its DeletedOn stays.
        var entity = await _context.CouponMsts.FindAsync([request.Id], cancellationToken);
        // The response carries the requested id whether or not a coupon is found.
        var response = new CouponMstResponse(request.Id);

        if (entity is null || entity.IsDeleted)
        {
            return new CommandResult<CouponMstResponse>(false, response, "CouponMst was not found.");
        }

        // The row stays in the table; the list query skips it through IsDeleted.
        entity.IsDeleted = true;
        entity.DeletedOn = DateTime.UtcNow;
        _context.CouponMsts.Update(entity);
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<CouponMstResponse>(true, response, "CouponMst deactivated.");
    }
}
