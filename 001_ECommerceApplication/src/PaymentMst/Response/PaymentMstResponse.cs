/*
 * A payment read model: only PmtId goes through the constructor. The other members keep their
 * defaults: 0 for ids and Amount, empty strings, DateTime.MinValue for PmtDate, and false.
 */
namespace ECommerce.Application.PaymentMst.Response;

public sealed record PaymentMstResponse(long PmtId)
{
    public long OdrId { get; init; }
    public long PmtMethodId { get; init; }
    public string TransactionId { get; init; } = string.Empty;
    public decimal Amount { get; init; }
    public string Currency { get; init; } = string.Empty;
    public string PmtStatus { get; init; } = string.Empty;
    public DateTime PmtDate { get; init; }
    public bool IsActive { get; init; }
}
