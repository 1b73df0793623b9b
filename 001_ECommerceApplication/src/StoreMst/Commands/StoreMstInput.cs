/*
 * Carries the store fields shared by the create and update commands, which copy each one onto the
 * StoreMst entity.
 */
using ECommerce.Application.StoreMst.Commands;
using ECommerce.Domain.Exceptions;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.StoreMst.Commands;

/// <summary>
/// Name is the only required text; IsActive defaults to true when omitted.
/// </summary>
public sealed record StoreMstInput(
    string Name,
    string? Title,
    string? Description,
    string? Address,
    string? City,
    string? State,
    string? Country,
    string? PostalCode,
    string? Gst,
    string? Email,
    string? Phone,
    string? WebsiteUrl,
    string? AdminUrl,
    string? ApiUrl,
    string? LogoDark,
    string? LogoLight,
    string? InvoiceLogo,
    string? LocationUrl,
    string? SmtpHost,
    int? SmtpPort,
    string? SmtpFromEmail,
    string? SmtpPassword,
    bool IsActive = true);
