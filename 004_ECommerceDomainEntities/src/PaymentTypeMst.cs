/*
 * Defines a payment type by id, code and name, together with the BaseEntity audit fields.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

public class PaymentTypeMst : BaseEntity
{
    public long    PmtTypeId     { get; set; }
    public string PaymentCode    { get; set; } = string.Empty;
    public string PaymentName    { get; set; } = string.Empty;

    public PaymentTypeMst() { }
}
