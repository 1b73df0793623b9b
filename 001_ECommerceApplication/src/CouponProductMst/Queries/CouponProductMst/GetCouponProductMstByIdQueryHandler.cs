/*
 * Looks up one active coupon-product link from an identifier of the form "couponId:productId". The
 * handler returns null for blank or malformed identifiers instead of throwing, then runs a
 * no-tracking query on both keys and the active flag and projects the row into a response. The
 * validator is stricter than the handler because it also requires both numbers to be positive.
 */
using ECommerce.Application.CouponProductMst.Response;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CouponProductMst.Queries.CouponProductMst;

public sealed class GetCouponProductMstByIdQueryHandler(IApplicationDbContext context)
    : IRequestHandler<GetCouponProductMstByIdQuery, CouponProductMstResponse?>
{
    private readonly IApplicationDbContext _context = context;

    public async Task<CouponProductMstResponse?> Handle(
        GetCouponProductMstByIdQuery request,
        CancellationToken cancellationToken)
    {
        if (string.IsNullOrWhiteSpace(request.Id))
        {
            return null;
        }

        // "7:42" splits into two parts and parses to coupon 7 and product 42, while "7:42:1" or
        // "7:x" fails and yields null.
        var keyParts = request.Id.Split(':');
        if (keyParts.Length != 2 ||
            !long.TryParse(keyParts[0], out var couponId) ||
            !long.TryParse(keyParts[1], out var productId))
        {
            return null;
        }

        // Inactive rows count as not found, and SingleOrDefaultAsync throws if more than one row
        // matches the pair.
        return await _context.CouponProductMsts
            .AsNoTracking()
            .Where(entity => entity.CouponId == couponId && entity.PrdId == productId && entity.IsActive)
            .Select(entity => new CouponProductMstResponse(entity.CouponId + ":" + entity.PrdId)
            {
                CouponId = entity.CouponId,
                PrdId = entity.PrdId,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}

public sealed class GetCouponProductMstByIdQueryValidator : AbstractValidator<GetCouponProductMstByIdQuery>
{
    public GetCouponProductMstByIdQueryValidator()
    {
        RuleFor(command => command.Id)
            .Must(static value =>
            {
                if (value is null)
                {
                    return false;
                }

                var parts = value.Split(':');
                // "0:5" fails here because zero is not positive, though the handler alone would
                // accept it.
                return parts.Length == 2 &&
                       long.TryParse(parts[0], out var couponId) &&
                       couponId > 0 &&
                       long.TryParse(parts[1], out var productId) &&
                       productId > 0;
            })
            .WithMessage("Id must contain two positive long identifiers separated by ':'.");
    }
}
