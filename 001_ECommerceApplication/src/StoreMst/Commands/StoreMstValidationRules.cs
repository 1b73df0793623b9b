/*
 * Validates a store input nested inside a command type T, so several command validators can share
 * one rule set by passing Apply a selector to that property. Apply attaches child rules: required
 * fields must be non-empty and within length caps, while URL, logo and SMTP fields are checked
 * only when they hold non-whitespace text. The two private predicates back the URL and logo
 * checks, and the logo check reuses the URL check.
 */
using FluentValidation;

namespace ECommerce.Application.StoreMst.Commands;

internal static class StoreMstValidationRules
{
    public static void Apply<T>(AbstractValidator<T> validator, System.Linq.Expressions.Expression<Func<T, StoreMstInput>> selector)
    {
        validator.RuleFor(selector).ChildRules(store =>
        {
            store.RuleFor(value => value.Name).NotEmpty().MaximumLength(200);
            store.RuleFor(value => value.Title).NotEmpty().MaximumLength(200);
            store.RuleFor(value => value.Description).MaximumLength(4000);
            store.RuleFor(value => value.Address).NotEmpty().MaximumLength(500);
            store.RuleFor(value => value.City).NotEmpty().MaximumLength(100);
            store.RuleFor(value => value.State).NotEmpty().MaximumLength(100);
            store.RuleFor(value => value.Country).NotEmpty().MaximumLength(100);
            store.RuleFor(value => value.PostalCode).NotEmpty().MaximumLength(20);
            store.RuleFor(value => value.Gst).MaximumLength(50);
            store.RuleFor(value => value.Email).NotEmpty().EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible).MaximumLength(254);
            store.RuleFor(value => value.Phone).NotEmpty().MaximumLength(25);
            // The When condition covers the whole chain before it, so a blank URL skips both the
            // length cap and the format check.
            store.RuleFor(value => value.WebsiteUrl).MaximumLength(2048).Must(BeValidAbsoluteUrl).When(value => !string.IsNullOrWhiteSpace(value.WebsiteUrl));
            store.RuleFor(value => value.AdminUrl).MaximumLength(2048).Must(BeValidAbsoluteUrl).When(value => !string.IsNullOrWhiteSpace(value.AdminUrl));
            store.RuleFor(value => value.ApiUrl).MaximumLength(2048).Must(BeValidAbsoluteUrl).When(value => !string.IsNullOrWhiteSpace(value.ApiUrl));
            store.RuleFor(value => value.LogoDark).Must(BeValidLogoValue).When(value => !string.IsNullOrWhiteSpace(value.LogoDark));
            store.RuleFor(value => value.LogoLight).Must(BeValidLogoValue).When(value => !string.IsNullOrWhiteSpace(value.LogoLight));
            store.RuleFor(value => value.InvoiceLogo).Must(BeValidLogoValue).When(value => !string.IsNullOrWhiteSpace(value.InvoiceLogo));
            store.RuleFor(value => value.LocationUrl).MaximumLength(2048).Must(BeValidAbsoluteUrl).When(value => !string.IsNullOrWhiteSpace(value.LocationUrl));
            store.RuleFor(value => value.SmtpHost).MaximumLength(255);
            // A null port skips the range check; 0 or 70000 fails, while 25 passes.
            store.RuleFor(value => value.SmtpPort).InclusiveBetween(1, 65535).When(value => value.SmtpPort.HasValue);
            store.RuleFor(value => value.SmtpFromEmail).EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible).MaximumLength(254).When(value => !string.IsNullOrWhiteSpace(value.SmtpFromEmail));
        });
    }

    private static bool BeValidAbsoluteUrl(string? value)
        => Uri.TryCreate(value, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);

    /// <summary>
    /// The uploads prefix is matched case-sensitively, so "/Uploads/stores/a.png" fails, while
    /// "DATA:image/png" passes because the data prefix ignores case.
    /// </summary>
    private static bool BeValidLogoValue(string? value)
        => BeValidAbsoluteUrl(value) || value?.StartsWith("/uploads/stores/", StringComparison.Ordinal) == true || value?.StartsWith("data:image/", StringComparison.OrdinalIgnoreCase) == true;
}
