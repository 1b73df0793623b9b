/*
 * Creates a coupon-category link through MediatR. The handler adds the incoming entity, saves it,
 * and returns a response whose id is the composite key in the "CouponId:CategoryId" shape that the
 * delete and update commands parse. The validator only requires the entity to be present.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponCategoryMst.Response;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.CouponCategoryMst.Commands;

public sealed record CreateCouponCategoryMstCommand(ECommerce.Domain.Entities.CouponCategoryMst Entity) : IRequest<CommandResult<CouponCategoryMstResponse>>;

public sealed class CreateCouponCategoryMstCommandHandler(IApplicationDbContext context) : IRequestHandler<CreateCouponCategoryMstCommand, CommandResult<CouponCategoryMstResponse>>
{
    public async Task<CommandResult<CouponCategoryMstResponse>> Handle(CreateCouponCategoryMstCommand request, CancellationToken cancellationToken)
    {
        context.CouponCategoryMsts.Add(request.Entity);

        await context.SaveChangesAsync(cancellationToken);
        // The key is joined with ':'. For example, CouponId 5 and CategoryId 12 give the id
        // "5:12".
        return new CommandResult<CouponCategoryMstResponse>(true, new CouponCategoryMstResponse(string.Join(':', request.Entity.CouponId, request.Entity.CategoryId)), "CouponCategoryMst created.");
    }
}

public sealed class CreateCouponCategoryMstCommandValidator : AbstractValidator<CreateCouponCategoryMstCommand>
{
    public CreateCouponCategoryMstCommandValidator()
    {
        RuleFor(command => command.Entity).NotNull();
    }
}
