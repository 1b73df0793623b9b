/*
 * Looks up one store by its id through MediatR and skips soft-deleted rows. The row is projected
 * into a StoreMstResponse inside the database query. A FluentValidation validator for the same
 * query requires a positive id.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.StoreMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.StoreMst.Queries;

/// <summary>
/// The result is null when no live store has the given id.
/// </summary>
public sealed record GetStoreMstByIdQuery(long StoreId) : IRequest<StoreMstResponse?>;

public sealed class GetStoreMstByIdQueryHandler(IApplicationDbContext context)
    : IRequestHandler<GetStoreMstByIdQuery, StoreMstResponse?>
{
    /// <summary>
    /// AsNoTracking keeps this read out of the change tracker, and the Select is translated into
    /// the query so only the mapped columns are read. SingleOrDefaultAsync yields null for a
    /// missing or deleted store and throws if two live rows share the id. Inactive stores are still
    /// returned.
    /// </summary>
    public Task<StoreMstResponse?> Handle(GetStoreMstByIdQuery request, CancellationToken cancellationToken) =>
        context.StoreMsts
            .AsNoTracking()
            .Where(store => store.StoreId == request.StoreId && !store.IsDeleted)
            .Select(store => new StoreMstResponse(store.StoreId)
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
            })
            .SingleOrDefaultAsync(cancellationToken);
}

public sealed class GetStoreMstByIdQueryValidator : AbstractValidator<GetStoreMstByIdQuery>
{
    /// <summary>
    /// Rejects an id of 0 or below. For example, 0 and -5 fail and 1 passes.
    /// </summary>
    public GetStoreMstByIdQueryValidator() => RuleFor(query => query.StoreId).GreaterThan(0);
}
