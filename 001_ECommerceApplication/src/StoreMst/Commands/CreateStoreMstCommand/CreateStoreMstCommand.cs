/*
 * Creates a store record from a StoreMstInput and returns its new id. The handler first rejects
 * the request when a store with the same name, or the same non-null e-mail, already exists. It
 * then lets StoreLogoPersistence replace uploaded logo data with stored paths, copies every input
 * field into a new StoreMst, protects the SMTP password and saves through the tenant unit of work.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.StoreMst.Commands;
using ECommerce.Domain.Entities.TenantEntity;
using ECommerce.Domain.Exceptions;
using ECommerce.Domain.Interfaces;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.StoreMst.Commands.CreateStoreMstCommand;

using StoreMst = ECommerce.Domain.Entities.TenantEntity.StoreMst;

/// <summary>
/// Request sent through MediatR; the int reply is the id of the created store.
/// </summary>
public record CreateStoreMstCommand(StoreMstInput Data) : IRequest<int>;

public class CreateStoreMstHandler : IRequestHandler<CreateStoreMstCommand, int>
{
    private readonly ITenantUnitOfWork _tenantUnitOfWork;
    private readonly IStoreSecretProtector _secretProtector;
    private readonly IStoreLogoStorage _logoStorage;

    public CreateStoreMstHandler(ITenantUnitOfWork tenantUnitOfWork, IStoreSecretProtector secretProtector, IStoreLogoStorage logoStorage)
    {
        _tenantUnitOfWork = tenantUnitOfWork;
        _secretProtector = secretProtector;
        _logoStorage = logoStorage;
    }

    public async Task<int> Handle(CreateStoreMstCommand request, CancellationToken cancellationToken)
    {
        var store = request.Data;

        // Check if Name/Email already exists; a store without an e-mail matches on its name alone
        var exists = _tenantUnitOfWork.Repository<StoreMst>()
            .Query()
            .Any(x => x.Name == store.Name || (store.Email != null && x.Email == store.Email));

        // For example, input named B whose e-mail is already used by a store named A is rejected.
        // This check runs before the logo step, so a rejected request stores no logos.
        if (exists)
            throw new DomainException($"StoreMst with Name '{store.Name}' or Email '{store.Email}' already exists.");

        // Logos sent as image data URLs are saved first, so the entity holds their paths.
        store = (await StoreLogoPersistence.SaveUploadedLogosAsync(store, _logoStorage, cancellationToken)).Store;

        // A blank or whitespace-only password becomes null; any other value is stored only in the
        // form returned by the secret protector.
        var storeMst = new StoreMst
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
            SmtpPassword = string.IsNullOrWhiteSpace(store.SmtpPassword) ? null : _secretProtector.Protect(store.SmtpPassword),
            IsActive = store.IsActive
        };

        _tenantUnitOfWork.Repository<StoreMst>().Add(storeMst);

        // The Id returned below is read after this save, once the new row has been written.
        await _tenantUnitOfWork.SaveChangesAsync(cancellationToken);

        return storeMst.Id;
    }
}
