/*
 * Soft-deletes a coupon-product row. The "CouponId:PrdId" id is split into two longs and the row
 * is found by that composite key. It is then marked inactive, with the caller recorded as
 * modifier, and saved. A missing row returns a false result carrying the same id.
 */
using ECommerce.Application.CouponProductMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CouponProductMst.Commands;

public sealed class DeleteCouponProductMstCommandHandler : IRequestHandler<DeleteCouponProductMstCommand, CommandResult<CouponProductMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public DeleteCouponProductMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<CouponProductMstResponse>> Handle(DeleteCouponProductMstCommand request, CancellationToken cancellationToken)
    {
        // Identifier uses the composite-key format "CouponId:PrdId" (split on ':').
        var keyParts = request.Id.Split(Convert.ToChar(":"), StringSplitOptions.None);
        // Parsing expects the two numeric parts that the validator's pattern requires; for an id
        // like "5:", long.Parse throws here.
        var couponId = long.Parse(keyParts[0]);
        var productId = long.Parse(keyParts[1]);
        // FindAsync takes the key values in the entity's configured key order; this handler passes
        // coupon then product.
        var entity = await _context.CouponProductMsts.FindAsync(new object[] { couponId, productId }, cancellationToken);
        var response = new CouponProductMstResponse(request.Id);

        if (entity is null)
        {
            return new CommandResult<CouponProductMstResponse>(false, response, "CouponProductMst was not found.");
        }

        // Delete behavior: deactivate the row instead of removing it.
        entity.IsActive = false;
        // The row stays in the table, so the by-id and list reads that filter on IsActive stop
        // returning it.
        entity.ModifiedBy = request.ModifiedBy;

        _context.CouponProductMsts.Update(entity);
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<CouponProductMstResponse>(true, response, "CouponProductMst deactivated.");
    }
}
