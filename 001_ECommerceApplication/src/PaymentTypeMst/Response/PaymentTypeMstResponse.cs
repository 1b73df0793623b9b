/*
 * Payment type result whose id is set through the constructor and whose other values come from
 * initializers, with the strings empty rather than null when left unset.
 */
namespace ECommerce.Application.PaymentTypeMst.Response;

public sealed record PaymentTypeMstResponse(long PmtTypeId)
{
    public string PaymentCode { get; init; } = string.Empty;
    public string PaymentName { get; init; } = string.Empty;
    public bool IsActive { get; init; }
}
