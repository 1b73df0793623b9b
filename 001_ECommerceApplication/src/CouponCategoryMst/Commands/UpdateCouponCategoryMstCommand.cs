using static System.Convert;

namespace ECommerce.Application.CouponCategoryMst.Commands;

public sealed class UpdateCouponCategoryMstCommandHandler(IApplicationDbContext context) : IRequestHandler<UpdateCouponCategoryMstCommand, CommandResult<CouponCategoryMstResponse>>
{
    public async Task<CommandResult<CouponCategoryMstResponse>> Handle(UpdateCouponCategoryMstCommand request, CancellationToken cancellationToken)
    {
        // Same "CouponId:CategoryId" parse as delete; a malformed id throws because only emptiness
        // is validated.
        var keyParts = request.Id.Split(ToChar(':'));
        var firstKey = long.Parse(keyParts[0]);
        var secondKey = long.Parse(keyParts[1]);
        // The route id overwrites whatever keys the body carried, so the update cannot move a link
        // to another pair.
        request.Entity.CouponId = firstKey;
        request.Entity.CategoryId = secondKey;
        // Only checks existence; the incoming entity, not this one, is what gets saved.
        var entity = await context.CouponCategoryMsts.FindAsync(new object?[] { firstKey, secondKey }, cancellationToken);

        var response = new CouponCategoryMstResponse(request.Id);
        if (entity is null)
            return new CommandResult<CouponCategoryMstResponse>(false, response, "CouponCategoryMst was not found.");

        // Every field of the request entity is written, so values the caller leaves out overwrite
        // the stored ones.
        context.CouponCategoryMsts.Update(request.Entity);

        await context.SaveChangesAsync(cancellationToken);
        return new CommandResult<CouponCategoryMstResponse>(true, response, "CouponCategoryMst updated.");
    }
}

public sealed class UpdateCouponCategoryMstCommandValidator : AbstractValidator<UpdateCouponCategoryMstCommand>
{
    public UpdateCouponCategoryMstCommandValidator()
    {
        RuleFor(command => command.Id).NotEmpty();
        RuleFor(command => command.Entity).NotNull();
    }
}
