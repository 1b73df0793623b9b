/*
 * Order status lookup row pairing a status code with its display name under one id.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

/// <summary>
/// Order status lookup.
/// </summary>
public class OrderStatusMst : BaseEntity
{
    public long   OrderStatusId { get; set; }
    public string StatusCode    { get; set; } = string.Empty;
    public string StatusName    { get; set; } = string.Empty;

    public OrderStatusMst() { }
}
