/*
 * Maps store input to the store entity and the entity to its response. ToEntity creates an entity
 * with CreatedBy set, then runs Apply to copy the input fields. Apply turns null values for
 * required text into empty strings and keeps the stored SMTP password when no new protected one is
 * given. ToResponse copies the fields back but leaves the SMTP password out.
 */
using ECommerce.Application.StoreMst.Response;
using StoreMstEntity = ECommerce.Domain.Entities.StoreMst;

namespace ECommerce.Application.StoreMst.Commands;

internal static class StoreMstMapper
{
    public static StoreMstEntity ToEntity(StoreMstInput store, long createdBy, string? protectedSmtpPassword)
    {
        var entity = new StoreMstEntity { CreatedBy = createdBy };
        // Apply receives createdBy as its modifiedBy, so a new store starts with ModifiedBy equal
        // to CreatedBy.
        Apply(entity, store, createdBy, protectedSmtpPassword);
        return entity;
    }

    /// <summary>
    /// Copies the input onto the entity. The password is write-only (never returned), so a null
    /// protected password keeps the one already stored.
    /// </summary>
    public static void Apply(StoreMstEntity entity, StoreMstInput store, long modifiedBy, string? protectedSmtpPassword)
    {
        entity.Name = store.Name;
        // Null coalescing fills the entity members that are non-nullable in the response with
        // empty strings, while Description, Gst and the URL, logo and SMTP members keep null.
        entity.Title = store.Title ?? string.Empty;
        entity.Description = store.Description;
        entity.Address = store.Address ?? string.Empty;
        entity.City = store.City ?? string.Empty;
        entity.State = store.State ?? string.Empty;
        entity.Country = store.Country ?? string.Empty;
        entity.PostalCode = store.PostalCode ?? string.Empty;
        entity.Gst = store.Gst;
        entity.Email = store.Email ?? string.Empty;
        entity.Phone = store.Phone ?? string.Empty;
        entity.WebsiteUrl = store.WebsiteUrl;
        entity.AdminUrl = store.AdminUrl;
        entity.ApiUrl = store.ApiUrl;
        entity.LogoDark = store.LogoDark;
        entity.LogoLight = store.LogoLight;
        entity.InvoiceLogo = store.InvoiceLogo;
        entity.LocationUrl = store.LocationUrl;
        entity.SmtpHost = store.SmtpHost;
        entity.SmtpPort = store.SmtpPort;
        entity.SmtpFromEmail = store.SmtpFromEmail;
        // With a value such as a new protected password, it replaces the stored one; with null,
        // the existing value is written back unchanged.
        entity.SmtpPassword = protectedSmtpPassword ?? entity.SmtpPassword;
        entity.IsActive = store.IsActive;
        // ModifiedBy is set on every Apply call, including the first one made from ToEntity.
        entity.ModifiedBy = modifiedBy;
    }

    /// <summary>
    /// StoreId goes through the record constructor and the rest through init setters, mirroring the
    /// fields that Apply writes except the SMTP password.
    /// </summary>
    public static StoreMstResponse ToResponse(StoreMstEntity store) => new(store.StoreId)
    {
        Name = store.Name,
        Title = store.Title,
        Description = store.Description,
        Address = store.Address,
        City = store.City,
        State = store.State,
        Country = store.Country,
        PostalCode = store.PostalCode,
        Gst = store.Gst,
        Email = store.Email,
        Phone = store.Phone,
        WebsiteUrl = store.WebsiteUrl,
        AdminUrl = store.AdminUrl,
        ApiUrl = store.ApiUrl,
        LogoDark = store.LogoDark,
        LogoLight = store.LogoLight,
        InvoiceLogo = store.InvoiceLogo,
        LocationUrl = store.LocationUrl,
        SmtpHost = store.SmtpHost,
        SmtpPort = store.SmtpPort,
        SmtpFromEmail = store.SmtpFromEmail,
        IsActive = store.IsActive
    };
}
