/*
 * Overwrites a stored coupon-category link with the caller's entity. The encoded id, not the
 * entity's own key fields, decides which row is written. The handler parses the id, copies the two
 * keys onto the entity and checks that the row exists. It then attaches the entity as modified and
 * saves. A missing row gives a failed result with no write.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponCategoryMst.Response;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CouponCategoryMst.Commands;

public sealed record UpdateCouponCategoryMstCommand(string Id, ECommerce.Domain.Entities.CouponCategoryMst Entity) : IRequest<CommandResult<CouponCategoryMstResponse>>;

public sealed class UpdateCouponCategoryMstCommandHandler(IApplicationDbContext context) : IRequestHandler<UpdateCouponCategoryMstCommand, CommandResult<CouponCategoryMstResponse>>
{
    public async Task<CommandResult<CouponCategoryMstResponse>> Handle(UpdateCouponCategoryMstCommand request, CancellationToken cancellationToken)
    {
        // Same "CouponId:CategoryId" parse as delete; the validator lets through only that shape.
        var keyParts = request.Id.Split(':');
        var couponId = long.Parse(keyParts[0]);
        var categoryId = long.Parse(keyParts[1]);
        // Any key values the entity arrived with are replaced. For example, Id "3:9" with an
        // entity carrying CouponId 1 is saved against row (3, 9).
        request.Entity.CouponId = couponId;
        request.Entity.CategoryId = categoryId;
        // Only checks existence; AsNoTracking keeps this copy untracked so Update below can attach
        // the incoming entity, which is what gets saved, without a tracking conflict.
        var entity = await context.CouponCategoryMsts.AsNoTracking().FirstOrDefaultAsync(e => e.CouponId == couponId && e.CategoryId == categoryId, cancellationToken);

        var response = new CouponCategoryMstResponse(request.Id);
        if (entity is null)
            return new CommandResult<CouponCategoryMstResponse>(false, response, "CouponCategoryMst was not found.");

        // Update marks every property of the detached entity as modified. Each column therefore
        // takes the incoming value, including IsActive and ModifiedBy exactly as sent.
        context.CouponCategoryMsts.Update(request.Entity);

        await context.SaveChangesAsync(cancellationToken);
        return new CommandResult<CouponCategoryMstResponse>(true, response, "CouponCategoryMst updated.");
    }
}

public sealed class UpdateCouponCategoryMstCommandValidator : AbstractValidator<UpdateCouponCategoryMstCommand>
{
    public UpdateCouponCategoryMstCommandValidator()
    {
        // This is the same key shape as delete. The non-null Entity rule is what lets the handler
        // assign keys to it without a null check.
        RuleFor(command => command.Id).NotEmpty().Matches("^[0-9]{1,18}:[0-9]{1,18}$");
        RuleFor(command => command.Entity).NotNull();
    }
}
