/*
 * Replaces a coupon-product row with the posted entity after setting the entity's keys to those
 * parsed from the "CouponId:PrdId" id. An untracked existence check runs first; if it finds
 * nothing, a false result is returned and nothing is saved.
 */
using ECommerce.Application.CouponProductMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CouponProductMst.Commands;

public sealed class UpdateCouponProductMstCommandHandler : IRequestHandler<UpdateCouponProductMstCommand, CommandResult<CouponProductMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public UpdateCouponProductMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<CouponProductMstResponse>> Handle(UpdateCouponProductMstCommand request, CancellationToken cancellationToken)
    {
        // Identifier uses the composite-key format "CouponId:PrdId" (split on ':').
        var keyParts = request.Id.Split(Convert.ToChar(":"), StringSplitOptions.None);
        // With id "5:12", couponId is 5 and productId is 12, whatever key values the posted entity
        // held.
        var couponId = long.Parse(keyParts[0]);
        var productId = long.Parse(keyParts[1]);

        // Keys come from the identifier; overwrite the posted keys to keep the route authoritative.
        request.Entity.CouponId = couponId;
        request.Entity.PrdId = productId;

        // AsNoTracking stops this lookup from tracking a second instance with the same key, which
        // would make the later Update of request.Entity fail.
        var entity = await _context.CouponProductMsts
            .AsNoTracking()
            .FirstOrDefaultAsync(e => e.CouponId == couponId && e.PrdId == productId, cancellationToken);
        var response = new CouponProductMstResponse(request.Id);

        if (entity is null)
        {
            return new CommandResult<CouponProductMstResponse>(false, response, "CouponProductMst was not found.");
        }

        // Update marks every property of request.Entity as modified, so fields left unset in the
        // post overwrite the stored values.
        _context.CouponProductMsts.Update(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<CouponProductMstResponse>(true, response, "CouponProductMst updated.");
    }
}
