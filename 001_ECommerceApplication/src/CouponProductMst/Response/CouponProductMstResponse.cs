/*
 * Response shape with a positional string Identifier plus init-only coupon id, product id and
 * active flag.
 */
namespace ECommerce.Application.CouponProductMst.Response;

public sealed record CouponProductMstResponse(
    string Identifier
)
{
    public long CouponId { get; init; }
    public long PrdId { get; init; }
    public bool IsActive { get; init; }
}
