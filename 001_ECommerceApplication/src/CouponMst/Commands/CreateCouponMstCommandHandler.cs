/*
 * Saves a new coupon from the command's entity after labelling its two dates as UTC, then reports
 * success with the coupon's id.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;

namespace ECommerce.Application.CouponMst.Commands;

public sealed class CreateCouponMstCommandHandler : IRequestHandler<CreateCouponMstCommand, CommandResult<CouponMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public CreateCouponMstCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<CommandResult<CouponMstResponse>> Handle(
        CreateCouponMstCommand request,
        CancellationToken cancellationToken)
    {
        // SpecifyKind relabels without converting, so 10:00 stays 10:00, now marked Utc.
        request.Entity.StartsOn = DateTime.SpecifyKind(request.Entity.StartsOn, DateTimeKind.Utc);
        request.Entity.ExpiresOn = DateTime.SpecifyKind(request.Entity.ExpiresOn, DateTimeKind.Utc);
        _context.CouponMsts.Add(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);

        // The response reads CouponId from the entity after SaveChangesAsync has run.
        return new CommandResult<CouponMstResponse>(true, new CouponMstResponse(request.Entity.CouponId), "CouponMst created.");
    }
}
