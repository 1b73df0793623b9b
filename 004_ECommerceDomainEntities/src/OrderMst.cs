/*
 * Order header record that keeps totals, currency, remarks and the ids of its user, status and two
 * addresses as plain values.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

/// <summary>
/// Order header with its amounts and addresses.
/// </summary>
public class OrderMst : BaseEntity
{
    public long    OdrId             { get; set; }
    public long    UserId            { get; set; }
    public string  OrderNumber       { get; set; } = string.Empty;
    public long    OrderStatusId     { get; set; }
    /// <summary>
    /// Amounts and percentages sit side by side; this class neither derives TaxAmount from
    /// TaxPercent nor checks TotalAmount against the other figures.
    /// </summary>
    public decimal SubTotal          { get; set; }
    public decimal DiscPercentage    { get; set; }
    public decimal DiscAmount        { get; set; }
    public decimal TaxPercent        { get; set; }
    public decimal TaxAmount         { get; set; }
    public decimal ShippingAmount    { get; set; }
    public decimal TotalAmount       { get; set; }
    public string  Currency          { get; set; } = string.Empty;
    public long    ShippingAddressId { get; set; }
    public long    BillingAddressId  { get; set; }
    public string  Remarks           { get; set; } = string.Empty;

    public OrderMst() { }
}
