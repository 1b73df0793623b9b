/*
 * Adds the coupon-order row carried by the command, saves it, and returns a success result whose
 * id joins the row's two key values.
 */
using ECommerce.Application.CouponOrderMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using MediatR;

namespace ECommerce.Application.CouponOrderMst.Commands;

public sealed class CreateCouponOrderMstCommandHandler : IRequestHandler<CreateCouponOrderMstCommand, CommandResult<CouponOrderMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public CreateCouponOrderMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<CouponOrderMstResponse>> Handle(CreateCouponOrderMstCommand request, CancellationToken cancellationToken)
    {
        _context.CouponOrderMsts.Add(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);

        // With CouponId 5 and OdrId 12 the id is "5:12", the same shape the by-id query splits on
        // ':'.
        return new CommandResult<CouponOrderMstResponse>(
            true,
            // Composite-key identifier (CouponId:OdrId).
            new CouponOrderMstResponse(string.Join(Convert.ToChar(":"), new object[] { request.Entity.CouponId, request.Entity.OdrId })),
            "CouponOrderMst created.");
    }
}
