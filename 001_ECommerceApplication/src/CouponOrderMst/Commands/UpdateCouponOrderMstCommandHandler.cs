/*
 * Replaces a coupon-order row with the entity supplied in the command. The handler parses the
 * two-part key, writes both key values into the supplied entity, and checks with an untracked
 * query that such a row exists. It then attaches the supplied entity with Update and saves. The
 * validator requires the key form and a non-null entity.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponOrderMst.Response;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CouponOrderMst.Commands;

public sealed class UpdateCouponOrderMstCommandHandler : IRequestHandler<UpdateCouponOrderMstCommand, CommandResult<CouponOrderMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public UpdateCouponOrderMstCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<CommandResult<CouponOrderMstResponse>> Handle(UpdateCouponOrderMstCommand request, CancellationToken cancellationToken)
    {
        var keyParts = request.Id.Split(Convert.ToChar(58));
        var couponId = long.Parse(keyParts[0]);
        var orderId = long.Parse(keyParts[1]);
        // The key values from Id override any in the body, so the update always targets the row
        // that Id names.
        request.Entity.CouponId = couponId;
        request.Entity.OdrId = orderId;
        // The lookup only confirms that the row exists; its values are not merged into the
        // supplied entity, and AsNoTracking leaves Update below free to attach the supplied one.
        var entity = await _context.CouponOrderMsts.AsNoTracking().FirstOrDefaultAsync(e => e.CouponId == couponId && e.OdrId == orderId, cancellationToken);
        var response = new CouponOrderMstResponse(request.Id);

        if (entity is null)
        {
            return new CommandResult<CouponOrderMstResponse>(false, response, "CouponOrderMst was not found.");
        }

        // Update marks every property of the supplied entity as modified, so a field left unset in
        // the body is written with its default value.
        _context.CouponOrderMsts.Update(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);
        return new CommandResult<CouponOrderMstResponse>(true, response, "CouponOrderMst updated.");
    }
}

public sealed class UpdateCouponOrderMstCommandValidator : AbstractValidator<UpdateCouponOrderMstCommand>
{
    public UpdateCouponOrderMstCommandValidator()
    {
        // Each part allows at most 18 digits, which keeps the long.Parse calls in the handler
        // within range.
        RuleFor(command => command.Id).NotEmpty().Matches("^[0-9]{1,18}:[0-9]{1,18}$");
        RuleFor(command => command.Entity).NotNull();
    }
}
