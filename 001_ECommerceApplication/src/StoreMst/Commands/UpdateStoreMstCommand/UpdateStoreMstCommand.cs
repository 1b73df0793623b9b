/*
 * Overwrites an existing store with the values of a StoreMstInput. The handler loads the store by
 * id and throws NotFoundException if it is missing. It then lets StoreLogoPersistence swap
 * uploaded logo data for stored paths, assigns every field from the input and saves. Each field is
 * replaced, so a null in the input clears the stored value rather than keeping it.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.StoreMst.Commands;
using ECommerce.Domain.Entities.TenantEntity;
using ECommerce.Domain.Exceptions;
using ECommerce.Domain.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.StoreMst.Commands.UpdateStoreMstCommand;

using StoreMst = ECommerce.Domain.Entities.TenantEntity.StoreMst;

/// <summary>
/// Id picks the store to change; Data holds its full new state. The bool reply is true whenever the
/// handler returns.
/// </summary>
public record UpdateStoreMstCommand(int Id, StoreMstInput Data) : IRequest<bool>;

public class UpdateStoreMstHandler : IRequestHandler<UpdateStoreMstCommand, bool>
{
    private readonly ITenantUnitOfWork _tenantUnitOfWork;
    private readonly IStoreSecretProtector _secretProtector;
    private readonly IStoreLogoStorage _logoStorage;

    public UpdateStoreMstHandler(ITenantUnitOfWork tenantUnitOfWork, IStoreSecretProtector secretProtector, IStoreLogoStorage logoStorage)
    {
        _tenantUnitOfWork = tenantUnitOfWork;
        _secretProtector = secretProtector;
        _logoStorage = logoStorage;
    }

    public async Task<bool> Handle(UpdateStoreMstCommand request, CancellationToken cancellationToken)
    {
        var store = await _tenantUnitOfWork.Repository<StoreMst>()
            .Query()
            .FirstOrDefaultAsync(x => x.Id == request.Id);

        // The lookup comes before the logo step, so a missing id throws before any logo is stored.
        if (store == null)
            throw new NotFoundException(nameof(StoreMst), request.Id);

        // Logos sent as image data URLs are saved first, so the entity holds their paths.
        var input = (await StoreLogoPersistence.SaveUploadedLogosAsync(request.Data, _logoStorage, cancellationToken)).Store;

        store.Name = input.Name;
        store.Title = input.Title;
        store.Description = input.Description;
        store.Address = input.Address;
        store.City = input.City;
        store.State = input.State;
        store.Country = input.Country;
        store.PostalCode = input.PostalCode;
        store.Gst = input.Gst;
        store.Email = input.Email;
        store.Phone = input.Phone;
        store.WebsiteUrl = input.WebsiteUrl;
        store.AdminUrl = input.AdminUrl;
        store.ApiUrl = input.ApiUrl;
        store.LogoDark = input.LogoDark;
        store.LogoLight = input.LogoLight;
        store.InvoiceLogo = input.InvoiceLogo;
        store.LocationUrl = input.LocationUrl;
        store.SmtpHost = input.SmtpHost;
        store.SmtpPort = input.SmtpPort;
        store.SmtpFromEmail = input.SmtpFromEmail;
        // A blank password stores null, so an update sent without one clears a saved SMTP
        // password; a non-blank one is kept only in protected form.
        store.SmtpPassword = string.IsNullOrWhiteSpace(input.SmtpPassword) ? null : _secretProtector.Protect(input.SmtpPassword);
        store.IsActive = input.IsActive;

        // No repository update call is made; this save writes the values set on the loaded
        // instance.
        await _tenantUnitOfWork.SaveChangesAsync(cancellationToken);

        return true;
    }
}
