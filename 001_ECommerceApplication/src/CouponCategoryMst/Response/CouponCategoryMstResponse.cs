/*
 * Immutable read model that links a coupon id to a category id, with an active flag and a string
 * identifier.
 */
namespace ECommerce.Application.CouponCategoryMst.Response;
public sealed record CouponCategoryMstResponse(string Identifier)
{
    public long CouponId { get; init; }

    public long CategoryId { get; init; }

    public bool IsActive { get; init; }
}
