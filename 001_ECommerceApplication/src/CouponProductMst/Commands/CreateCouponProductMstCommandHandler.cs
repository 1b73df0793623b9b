/*
 * Inserts a coupon-product link and reports its composite key. The handler adds the command's
 * entity to the context, saves it, then returns a success result whose identifier joins CouponId
 * and PrdId with ':', the same form the by-id query splits apart. The validator only requires the
 * entity to be present.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CouponProductMst.Response;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.CouponProductMst.Commands;

public sealed class CreateCouponProductMstCommandHandler(IApplicationDbContext context)
    : IRequestHandler<CreateCouponProductMstCommand, CommandResult<CouponProductMstResponse>>
{
    private readonly IApplicationDbContext _context = context;

    public async Task<CommandResult<CouponProductMstResponse>> Handle(
        CreateCouponProductMstCommand request,
        CancellationToken cancellationToken)
    {
        _context.CouponProductMsts.Add(request.Entity);

        await _context.SaveChangesAsync(cancellationToken);

        // Example: CouponId 5 and PrdId 12 give the identifier "5:12".
        return new CommandResult<CouponProductMstResponse>(
            true,
            new CouponProductMstResponse(string.Join(
                ':',
                request.Entity.CouponId,
                request.Entity.PrdId)),
            "CouponProductMst created.");
    }
}

public sealed class CreateCouponProductMstCommandValidator : AbstractValidator<CreateCouponProductMstCommand>
{
    public CreateCouponProductMstCommandValidator()
    {
        RuleFor(command => command.Entity)
            .NotNull();
    }
}
