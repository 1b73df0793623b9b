/*
 * Replaces a variant row wholesale with the caller's entity. The handler forces the entity's key
 * to the requested Id, confirms that a row with that key exists, and then updates and saves the
 * supplied entity. The validator requires a positive Id and a non-null Entity.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.VariantMst.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.VariantMst.Commands;

public sealed class UpdateVariantMstCommandHandler(IApplicationDbContext context) : IRequestHandler<UpdateVariantMstCommand, Common.CommandResult<VariantMstResponse>>
{
    private readonly IApplicationDbContext _context = context;
    public async Task<Common.CommandResult<VariantMstResponse>> Handle(UpdateVariantMstCommand request, CancellationToken cancellationToken)
    {
        // VarId is overwritten before anything else, so any key set inside the body is ignored and
        // Id alone decides which row changes.
        request.Entity.VarId = request.Id;
        var entity = await _context.VariantMsts.FindAsync([request.Id], cancellationToken);
        var response = new VariantMstResponse(request.Id);
        if (entity is null) return new Common.CommandResult<VariantMstResponse>(false, response, "VariantMst was not found.");
        // The loaded row is detached so the caller's entity with the same key can be attached.
        _context.VariantMsts.Entry(entity).State = EntityState.Detached;
        // Update marks the whole entity as modified, so properties left at default values in the
        // caller's entity overwrite the stored values.
        _context.VariantMsts.Update(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);
        return new Common.CommandResult<VariantMstResponse>(true, response, "VariantMst updated.");
    }
}

public sealed class UpdateVariantMstCommandValidator : AbstractValidator<UpdateVariantMstCommand>
{
    public UpdateVariantMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        RuleFor(command => command.Entity).NotNull();
    }
}
