/*
 * Lists every store that is not soft-deleted, ordered by ascending StoreId, as StoreMstResponse
 * objects built inside the database query. Inactive stores are included, because only IsDeleted is
 * filtered.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.StoreMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.StoreMst.Queries;

public sealed record GetStoreMstsQuery : IRequest<IReadOnlyList<StoreMstResponse>>;

public sealed class GetStoreMstsQueryHandler(IApplicationDbContext context)
    : IRequestHandler<GetStoreMstsQuery, IReadOnlyList<StoreMstResponse>>
{
    /// <summary>
    /// The OrderBy gives callers a repeatable order, so ids 3, 1, 2 come back as 1, 2, 3. No paging
    /// is applied, so every live row is loaded, and with none the result is an empty list rather
    /// than null. AsNoTracking keeps the read out of the change tracker.
    /// </summary>
    public async Task<IReadOnlyList<StoreMstResponse>> Handle(GetStoreMstsQuery request, CancellationToken cancellationToken) =>
        await context.StoreMsts
            .AsNoTracking()
            .Where(store => !store.IsDeleted)
            .OrderBy(store => store.StoreId)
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
            .ToListAsync(cancellationToken);
}
