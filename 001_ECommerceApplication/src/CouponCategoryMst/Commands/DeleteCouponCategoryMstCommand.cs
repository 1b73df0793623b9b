/*
 * Soft-deletes a coupon-category link addressed by its encoded composite id. The handler splits
 * the id into two longs and finds the row by key. It then sets IsActive to false, stamps
 * ModifiedBy and saves. If no row matches, it returns a failed result and nothing is saved.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponCategoryMst.Response;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.CouponCategoryMst.Commands;

public sealed record DeleteCouponCategoryMstCommand(string Id, long ModifiedBy = 0) : IRequest<CommandResult<CouponCategoryMstResponse>>;

public sealed class DeleteCouponCategoryMstCommandHandler(IApplicationDbContext context) : IRequestHandler<DeleteCouponCategoryMstCommand, CommandResult<CouponCategoryMstResponse>>
{
    public async Task<CommandResult<CouponCategoryMstResponse>> Handle(DeleteCouponCategoryMstCommand request, CancellationToken cancellationToken)
    {
        // The id is "CouponId:CategoryId"; the validator lets through only that shape.
        var keyParts = request.Id.Split(':');
        var couponId = long.Parse(keyParts[0]);
        var categoryId = long.Parse(keyParts[1]);
        // EF Core matches key values by position, so couponId must come before categoryId to
        // follow the entity's composite key order.
        var entity = await context.CouponCategoryMsts.FindAsync(new object?[] { couponId, categoryId }, cancellationToken);
        var response = new CouponCategoryMstResponse(request.Id);

        if (entity is null)
            return new CommandResult<CouponCategoryMstResponse>(false, response, "CouponCategoryMst was not found.");
        // The row is kept rather than removed. Setting IsActive to false is what hides it from the
        // list query. ModifiedBy is 0 when the caller leaves it out.
        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;

        context.CouponCategoryMsts.Update(entity);

        await context.SaveChangesAsync(cancellationToken);
        return new CommandResult<CouponCategoryMstResponse>(true, response, "CouponCategoryMst deactivated.");
    }
}

public sealed class DeleteCouponCategoryMstCommandValidator : AbstractValidator<DeleteCouponCategoryMstCommand>
{
    public DeleteCouponCategoryMstCommandValidator()
    {
        // Each part is capped at 18 digits, so long.Parse cannot overflow, since long.MaxValue has
        // 19 digits. For example, "7:42" passes, while "7:", "7:42:1" and "a:1" fail. Zero is
        // accepted.
        RuleFor(command => command.Id).NotEmpty().Matches("^[0-9]{1,18}:[0-9]{1,18}$");
    }
}
