/*
 * Handles store creation and soft deletion as MediatR requests, each paired with a
 * FluentValidation validator. Creation rejects a name already held by a non-deleted store, writes
 * any uploaded data-URL logos to storage, protects the SMTP password, maps the input to an entity
 * and saves it. If that save throws, the logo files just written are removed before the exception
 * propagates. Deletion keeps the row and only marks it deleted and inactive, recording when and by
 * whom.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using ECommerce.Application.StoreMst.Response;
using StoreMstEntity = ECommerce.Domain.Entities.StoreMst;

namespace ECommerce.Application.StoreMst.Commands;

public sealed class CreateStoreMstCommandHandler : IRequestHandler<CreateStoreMstCommand, CommandResult<StoreMstResponse>>
{
    private readonly IApplicationDbContext _context;
    private readonly IStoreSecretProtector _secretProtector;
    private readonly IStoreLogoStorage _logoStorage;

    public CreateStoreMstCommandHandler(
        IApplicationDbContext context,
        IStoreSecretProtector secretProtector,
        IStoreLogoStorage logoStorage)
    {
        _context = context;
        _secretProtector = secretProtector;
        _logoStorage = logoStorage;
    }

    public async Task<CommandResult<StoreMstResponse>> Handle(CreateStoreMstCommand request, CancellationToken cancellationToken)
    {
        // Only non-deleted stores are checked, so the name of a soft-deleted store can be used
        // again.
        if (await _context.StoreMsts.AnyAsync(store => !store.IsDeleted && store.Name == request.Store.Name, cancellationToken))
        {
            // The failure result carries id 0 because no store was created.
            return new CommandResult<StoreMstResponse>(false, new StoreMstResponse(0), "A store with this name already exists.");
        }

        // Logos are saved before the database write so the entity stores the returned storage
        // paths instead of the raw data URLs; the returned copy of the input, not request.Store,
        // is mapped below.
        var logoPersistence = await StoreLogoPersistence.SaveUploadedLogosAsync(request.Store, _logoStorage, cancellationToken);
        // A null or blank password is stored as null rather than passed to the protector.
        var protectedSmtpPassword = string.IsNullOrWhiteSpace(logoPersistence.Store.SmtpPassword)
            ? null
            : _secretProtector.Protect(logoPersistence.Store.SmtpPassword);
        var entity = StoreMstMapper.ToEntity(logoPersistence.Store, request.CreatedBy, protectedSmtpPassword);

        try
        {
            _context.StoreMsts.Add(entity);
            await _context.SaveChangesAsync(cancellationToken);
        }
        catch
        {
            // Only files written by this request are removed. CancellationToken.None lets cleanup
            // run even when cancellation caused the failure, and the bare throw keeps the original
            // exception.
            foreach (var path in logoPersistence.NewLogoPaths)
            {
                await _logoStorage.TryDeleteAsync(path, CancellationToken.None);
            }

            throw;
        }

        return new CommandResult<StoreMstResponse>(true, StoreMstMapper.ToResponse(entity), "StoreMst created.");
    }
}

public sealed class CreateStoreMstCommandValidator : AbstractValidator<CreateStoreMstCommand>
{
    public CreateStoreMstCommandValidator()
    {
        RuleFor(command => command.Store).NotNull();
        StoreMstValidationRules.Apply(this, command => command.Store);
    }
}

public sealed class DeleteStoreMstCommandHandler : IRequestHandler<DeleteStoreMstCommand, CommandResult<StoreMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public DeleteStoreMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<StoreMstResponse>> Handle(DeleteStoreMstCommand request, CancellationToken cancellationToken)
    {
        // Already-deleted stores are excluded, so deleting the same id twice returns the not-found
        // result the second time.
        var entity = await _context.StoreMsts.SingleOrDefaultAsync(store => store.StoreId == request.StoreId && !store.IsDeleted, cancellationToken);

        if (entity is null)
        {
            // The failure result echoes the requested id so the caller can tell which store was
            // missing.
            return new CommandResult<StoreMstResponse>(false, new StoreMstResponse(request.StoreId), "StoreMst was not found.");
        }

        // A soft delete: the row stays in the table and is hidden from the create name check and
        // from this lookup by IsDeleted.
        entity.IsActive = false;
        entity.IsDeleted = true;
        entity.DeletedOn = DateTime.UtcNow;
        entity.ModifiedBy = request.ModifiedBy;
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<StoreMstResponse>(true, StoreMstMapper.ToResponse(entity), "StoreMst deactivated.");
    }
}

public sealed class DeleteStoreMstCommandValidator : AbstractValidator<DeleteStoreMstCommand>
{
    /// <summary>
    /// Ids of 0 or below fail validation before the handler runs.
    /// </summary>
    public DeleteStoreMstCommandValidator() => RuleFor(command => command.StoreId).GreaterThan(0);
}
