/*
 * Records a payment against an order: the method id, the amount, the currency, the transaction id,
 * the date and a PmtStatus string.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class PaymentMst : BaseEntity
{
    public long    PmtId         { get; set; }
    public long    OdrId          { get; set; }

    public long    PmtMethodId    { get; set; }  

    public decimal Amount         { get; set; }

    public string  TransactionId { get; set; } = string.Empty;

    public string  Currency      { get; set; } = string.Empty;

    /// <summary>
    /// Has no initializer, so the empty constructor leaves it at DateTime.MinValue.
    /// </summary>
    public DateTime PmtDate      { get; set; }

    public string  PmtStatus      { get; set; } = string.Empty;

    public PaymentMst() { }
}
