/*
 * Deactivates a coupon-order link named by a two-part string key. The handler splits the key,
 * parses the coupon and order ids, and finds the row by both key values. It then clears IsActive,
 * records ModifiedBy and saves. A missing row gives an unsuccessful CommandResult, and the
 * validator enforces the key's shape.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponOrderMst.Response;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.CouponOrderMst.Commands;

public sealed class DeleteCouponOrderMstCommandHandler : IRequestHandler<DeleteCouponOrderMstCommand, CommandResult<CouponOrderMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public DeleteCouponOrderMstCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<CommandResult<CouponOrderMstResponse>> Handle(DeleteCouponOrderMstCommand request, CancellationToken cancellationToken)
    {
        // long.Parse throws on a part that is not a number, and keyParts[1] fails when there is no
        // separator; the validator's pattern rejects such ids.
        var keyParts = request.Id.Split(Convert.ToChar(58));
        var couponId = long.Parse(keyParts[0]);
        var orderId = long.Parse(keyParts[1]);
        var entity = await _context.CouponOrderMsts.FindAsync(new object?[] { couponId, orderId }, cancellationToken);
        // The response echoes the raw string id whether or not the row is found.
        var response = new CouponOrderMstResponse(request.Id);

        if (entity is null)
        {
            return new CommandResult<CouponOrderMstResponse>(false, response, "CouponOrderMst was not found.");
        }

        // The row is kept and only IsActive flips, which is why the success message says
        // deactivated.
        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;
        _context.CouponOrderMsts.Update(entity);
        await _context.SaveChangesAsync(cancellationToken);
        return new CommandResult<CouponOrderMstResponse>(true, response, "CouponOrderMst deactivated.");
    }
}

public sealed class DeleteCouponOrderMstCommandValidator : AbstractValidator<DeleteCouponOrderMstCommand>
{
    public DeleteCouponOrderMstCommandValidator()
    {
        // Rejects an Id that is not two numbers joined by ':' before the handler splits it into key parts.
        RuleFor(command => command.Id).NotEmpty().Matches("^[0-9]{1,18}:[0-9]{1,18}$");
    }
}
