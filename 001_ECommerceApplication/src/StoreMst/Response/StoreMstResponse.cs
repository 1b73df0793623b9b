/*
 * A store read model filled by StoreMstMapper.ToResponse. Required text members default to empty
 * strings. Optional ones such as Description, Gst, the URLs, the logos and the SMTP settings are
 * nullable, and SmtpPort is an int?, so an unset port reads as null rather than 0.
 */
namespace ECommerce.Application.StoreMst.Response;

/// <summary>
/// Only StoreId goes through the constructor. The SMTP password is never part of the response.
/// </summary>
public sealed record StoreMstResponse(long StoreId)
{
    public string Name { get; init; } = string.Empty;
    public string Title { get; init; } = string.Empty;
    public string? Description { get; init; }
    public string Address { get; init; } = string.Empty;
    public string City { get; init; } = string.Empty;
    public string State { get; init; } = string.Empty;
    public string Country { get; init; } = string.Empty;
    public string PostalCode { get; init; } = string.Empty;
    public string? Gst { get; init; }
    public string Email { get; init; } = string.Empty;
    public string Phone { get; init; } = string.Empty;
    public string? WebsiteUrl { get; init; }
    public string? AdminUrl { get; init; }
    public string? ApiUrl { get; init; }
    public string? LogoDark { get; init; }
    public string? LogoLight { get; init; }
    public string? InvoiceLogo { get; init; }
    public string? LocationUrl { get; init; }
    public string? SmtpHost { get; init; }
    public int? SmtpPort { get; init; }
    public string? SmtpFromEmail { get; init; }
    public bool IsActive { get; init; }
}
