/*
 * Store profile row: name, title, postal address, contact details, optional web links, logo paths
 * and SMTP settings. Required text fields start as empty strings, while optional ones start as
 * null.
 */
using ECommerce.Domain.Common;

namespace ECommerce.Domain.Entities;

/// <summary>
/// Store profile: address, contact, links, logos and SMTP settings. SmtpPassword holds the
/// protected secret, never the cleartext.
/// </summary>
public class StoreMst : BaseEntity
{
    public long    StoreId       { get; set; }
    public string  Name          { get; set; } = string.Empty;
    public string  Title         { get; set; } = string.Empty;
    public string? Description   { get; set; }
    public string  Address       { get; set; } = string.Empty;
    public string  City          { get; set; } = string.Empty;
    public string  State         { get; set; } = string.Empty;
    public string  Country       { get; set; } = string.Empty;
    public string  PostalCode    { get; set; } = string.Empty;
    public string? Gst           { get; set; }
    public string  Email         { get; set; } = string.Empty;
    public string  Phone         { get; set; } = string.Empty;
    public string? WebsiteUrl    { get; set; }
    public string? AdminUrl      { get; set; }
    public string? ApiUrl        { get; set; }
    /// <summary>
    /// The logo fields hold text; the API tests get LogoDark back as a path under /uploads/stores/.
    /// </summary>
    public string? LogoDark      { get; set; }
    public string? LogoLight     { get; set; }
    public string? InvoiceLogo   { get; set; }
    public string? LocationUrl   { get; set; }
    public string? SmtpHost      { get; set; }
    public int?    SmtpPort      { get; set; }
    public string? SmtpFromEmail { get; set; }
    /// <summary>
    /// The API tests read this column straight from the database, and with
    /// ApiKeys:StoreSmtpProtectKey set they expect a non-empty value that does not contain the sent
    /// password.
    /// </summary>
    public string? SmtpPassword  { get; set; }

    public StoreMst() { }
}
