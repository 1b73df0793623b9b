/*
 * Soft-deletes a brand by id: the handler loads the row, flags it as deleted with a UTC timestamp
 * and saves, leaving the row in the table.
 */
using ECommerce.Application.BrandMst.Response;
using MediatR;
using FluentValidation;
using System.Diagnostics.CodeAnalysis;
using ECommerce.Application.Common;
 
using ECommerce.Application.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace ECommerce.Application.BrandMst.Commands;

public sealed record DeleteBrandMstCommand(long Id, long ModifiedBy = 0) : IRequest<CommandResult<BrandMstResponse>>;

public sealed class DeleteBrandMstCommandHandler(IApplicationDbContext context) : IRequestHandler<DeleteBrandMstCommand, CommandResult<BrandMstResponse>>
{
    public async Task<CommandResult<BrandMstResponse>> Handle(DeleteBrandMstCommand request, CancellationToken cancellationToken)
    {
        var entity = await context.BrandMsts.FindAsync([request.Id], cancellationToken);
        // The response carries the requested id in both outcomes, so a missing brand still returns
        // that id with a false success flag instead of throwing.
        var response = new BrandMstResponse(request.Id);
        if (entity is null) return new CommandResult<BrandMstResponse>(false, response, "BrandMst was not found.");
        // Only IsDeleted and DeletedOn change here; IsActive keeps whatever value it had.
        entity.IsDeleted = true;
        entity.DeletedOn = DateTime.UtcNow;
        context.BrandMsts.Update(entity);
        await context.SaveChangesAsync(cancellationToken);
        return new CommandResult<BrandMstResponse>(true, response, "BrandMst deactivated.");
    }
}

public sealed class DeleteBrandMstCommandValidator : AbstractValidator<DeleteBrandMstCommand>
{
    /// <summary>
    /// Rejects ids of zero or below, such as 0 or -5.
    /// </summary>
    public DeleteBrandMstCommandValidator() => RuleFor(command => command.Id).GreaterThan(0);
}
