/*
 * Updates a stored store after checking that it exists and that its name is unique. New logo
 * uploads are written to storage first and the SMTP password is protected. The entity is then
 * saved. A failed save removes the newly stored files, and only a successful save removes the
 * logos they replaced, so storage keeps the files the saved rows point to.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.StoreMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.StoreMst.Commands;

public sealed class UpdateStoreMstCommandValidator : AbstractValidator<UpdateStoreMstCommand>
{
    public UpdateStoreMstCommandValidator()
    {
        // Checks that StoreId is positive and Store is present, then applies the shared store
        // field rules to Store.
        RuleFor(command => command.StoreId).GreaterThan(0);
        RuleFor(command => command.Store).NotNull();
        StoreMstValidationRules.Apply(this, command => command.Store);
    }
}

public sealed class UpdateStoreMstCommandHandler(
    IApplicationDbContext context,
    IStoreSecretProtector secretProtector,
    IStoreLogoStorage logoStorage) : IRequestHandler<UpdateStoreMstCommand, CommandResult<StoreMstResponse>>
{
    public async Task<CommandResult<StoreMstResponse>> Handle(UpdateStoreMstCommand request, CancellationToken cancellationToken)
    {
        var entity = await context.StoreMsts
            .SingleOrDefaultAsync(store => store.StoreId == request.StoreId && !store.IsDeleted, cancellationToken);

        if (entity is null)
            return new CommandResult<StoreMstResponse>(false, new StoreMstResponse(request.StoreId), "StoreMst was not found.");

        // Excludes the store being updated, so keeping its own name is not a conflict.
        var duplicateExists = await context.StoreMsts
            .AnyAsync(store => store.StoreId != request.StoreId
                               && !store.IsDeleted
                               && store.Name == request.Store.Name, cancellationToken);

        if (duplicateExists)
        {
            return new CommandResult<StoreMstResponse>(false, new StoreMstResponse(request.StoreId), "A store with this name already exists.");
        }

        // Captured before mapping overwrites them, so the replaced files can be found after the
        // save.
        var previousLogoDark = entity.LogoDark;
        var previousLogoLight = entity.LogoLight;
        var previousInvoiceLogo = entity.InvoiceLogo;

        // Uploads are stored before the save, and the returned store holds their paths in place of
        // the raw uploads.
        var logoPersistence = await StoreLogoPersistence.SaveUploadedLogosAsync(request.Store, logoStorage, cancellationToken);
        // A blank or whitespace password becomes null rather than being protected.
        var protectedSmtpPassword = string.IsNullOrWhiteSpace(logoPersistence.Store.SmtpPassword)
            ? null
            : secretProtector.Protect(logoPersistence.Store.SmtpPassword);

        StoreMstMapper.Apply(entity, logoPersistence.Store, request.ModifiedBy, protectedSmtpPassword);

        try
        {
            await context.SaveChangesAsync(cancellationToken);
        }
        catch
        {
            foreach (var path in logoPersistence.NewLogoPaths)
            {
                // CancellationToken.None keeps a cancelled request from skipping this cleanup.
                await logoStorage.TryDeleteAsync(path, CancellationToken.None);
            }

            // The original exception still reaches the caller after the cleanup.
            throw;
        }

        // Runs only once the save has committed, comparing old and new paths so that logos still
        // in use are kept.
        await StoreLogoPersistence.DeleteReplacedLogosAsync(
            previousLogoDark,
            previousLogoLight,
            previousInvoiceLogo,
            entity.LogoDark,
            entity.LogoLight,
            entity.InvoiceLogo,
            logoStorage,
            cancellationToken);

        return new CommandResult<StoreMstResponse>(true, StoreMstMapper.ToResponse(entity), "StoreMst updated.");
    }
}
