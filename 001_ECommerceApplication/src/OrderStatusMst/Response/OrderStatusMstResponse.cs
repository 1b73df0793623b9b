/*
 * An order status read model: only OrderStatusId goes through the constructor, and the rest
 * default to empty strings or false.
 */
namespace ECommerce.Application.OrderStatusMst.Response;

public sealed record OrderStatusMstResponse(long OrderStatusId)
{
    public string StatusCode { get; init; } = string.Empty;
    public string StatusName { get; init; } = string.Empty;
    public bool IsActive { get; init; }
}
