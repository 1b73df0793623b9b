/*
 * Overwrites an existing brand's name, slug and active flag from a supplied entity, keyed by a
 * separate id rather than by the entity's own key. A missing id yields a failure result carrying
 * that id; otherwise the change is saved with a UTC modification time.
 */
using ECommerce.Application.BrandMst.Response;
using ECommerce.Application.Common;
 
using ECommerce.Application.Interfaces;
using MediatR;
using FluentValidation;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace ECommerce.Application.BrandMst.Commands;

public sealed record UpdateBrandMstCommand(long Id, ECommerce.Domain.Entities.BrandMst Entity) : IRequest<CommandResult<BrandMstResponse>>;

public sealed class UpdateBrandMstCommandHandler(IApplicationDbContext context) : IRequestHandler<UpdateBrandMstCommand, CommandResult<BrandMstResponse>>
{
    public async Task<CommandResult<BrandMstResponse>> Handle(UpdateBrandMstCommand request, CancellationToken cancellationToken)
    {
        var entity = await context.BrandMsts.FindAsync([request.Id], cancellationToken);
        var response = new BrandMstResponse(request.Id);
        if (entity is null) return new CommandResult<BrandMstResponse>(false, response, "BrandMst was not found.");
        // Only these three fields are copied; any other values in the supplied entity, including
        // its own BrandId, are ignored.
        entity.BrandName = request.Entity.BrandName;
        entity.IsActive = request.Entity.IsActive;
        entity.Slug = request.Entity.Slug;
        entity.ModifiedOn = DateTime.UtcNow;
        context.BrandMsts.Update(entity);
        await context.SaveChangesAsync(cancellationToken);
        return new CommandResult<BrandMstResponse>(true, response, "BrandMst updated.");
    }
}

public sealed class UpdateBrandMstCommandValidator : AbstractValidator<UpdateBrandMstCommand>
{
    public UpdateBrandMstCommandValidator()
    {
            // Both rules must pass: a positive id and a non-null entity, which the handler
            // dereferences.
            RuleFor(command => command.Id).GreaterThan(0);
        RuleFor(command => command.Entity).NotNull();
    }
}
