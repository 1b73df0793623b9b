/*
 * Deletes one store by id: it looks the store up, throws NotFoundException when no row matches,
 * then removes it and saves through the tenant unit of work.
 */
using ECommerce.Application.StoreMst.Commands;
using ECommerce.Domain.Entities.TenantEntity;
using ECommerce.Domain.Exceptions;
using ECommerce.Domain.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.StoreMst.Commands.DeleteStoreMstCommand;

using StoreMst = ECommerce.Domain.Entities.TenantEntity.StoreMst;

public record DeleteStoreMstCommand(int Id) : IRequest<bool>;

public class DeleteStoreMstHandler : IRequestHandler<DeleteStoreMstCommand, bool>
{
    private readonly ITenantUnitOfWork _tenantUnitOfWork;

    public DeleteStoreMstHandler(ITenantUnitOfWork tenantUnitOfWork)
    {
        _tenantUnitOfWork = tenantUnitOfWork;
    }

    public async Task<bool> Handle(DeleteStoreMstCommand request, CancellationToken cancellationToken)
    {
        var store = await _tenantUnitOfWork.Repository<StoreMst>()
            .Query()
            .FirstOrDefaultAsync(x => x.Id == request.Id);

        // An unknown id ends the request with NotFoundException rather than a false reply, so the
        // handler only ever returns true.
        if (store == null)
            throw new NotFoundException(nameof(StoreMst), request.Id);

        _tenantUnitOfWork.Repository<StoreMst>().Remove(store);
        await _tenantUnitOfWork.SaveChangesAsync(cancellationToken);

        return true;
    }
}
