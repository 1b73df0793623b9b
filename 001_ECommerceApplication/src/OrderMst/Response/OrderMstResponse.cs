/*
 * Immutable read model for an order. The id is fixed by the positional constructor, and every
 * other value can only be set through init accessors while the object is created.
 */
namespace ECommerce.Application.OrderMst.Response
{
    /// <summary>Read model returned to queries</summary>
    public sealed record OrderMstResponse(long OdrId)
    {
        public long UserId { get; init; }
        /// <summary>
        /// The string properties default to an empty string rather than null when the creator
        /// leaves them unset.
        /// </summary>
        public string OrderNumber { get; init; } = string.Empty;
        public long OrderStatusId { get; init; }
        /// <summary>
        /// Amounts use decimal, and this record stores them as given without computing any of them.
        /// </summary>
        public decimal SubTotal { get; init; }
        public decimal DiscPercentage { get; init; }
        public decimal DiscAmount { get; init; }
        public decimal TaxPercent { get; init; }
        public decimal TaxAmount { get; init; }
        public decimal ShippingAmount { get; init; }
        public decimal TotalAmount { get; init; }
        public string Currency { get; init; } = string.Empty;
        public long ShippingAddressId { get; init; }
        public long BillingAddressId { get; init; }
        public string Remarks { get; init; } = string.Empty;
        public bool IsActive { get; init; }
    }
}
