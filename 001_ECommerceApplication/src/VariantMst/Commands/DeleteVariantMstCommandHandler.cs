/*
 * Soft-deletes a variant. The handler looks the row up by Id and, instead of removing it, sets
 * IsActive to false and records ModifiedBy before saving. The validator requires a positive Id.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.VariantMst.Response;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.VariantMst.Commands;

public sealed class DeleteVariantMstCommandHandler(IApplicationDbContext context) : IRequestHandler<DeleteVariantMstCommand, Common.CommandResult<VariantMstResponse>>
{
    private readonly IApplicationDbContext _context = context;
    public async Task<Common.CommandResult<VariantMstResponse>> Handle(DeleteVariantMstCommand request, CancellationToken cancellationToken)
    {
        var entity = await _context.VariantMsts.FindAsync([request.Id], cancellationToken);
        // The response echoes the requested Id on both paths, so the caller gets it back even when
        // the lookup fails.
        var response = new VariantMstResponse(request.Id);
        // A missing row yields a failure result, and nothing is saved.
        if (entity is null) return new Common.CommandResult<VariantMstResponse>(false, response, "VariantMst was not found.");
        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;
        _context.VariantMsts.Update(entity);
        await _context.SaveChangesAsync(cancellationToken);
        return new Common.CommandResult<VariantMstResponse>(true, response, "VariantMst deactivated.");
    }
}

public sealed class DeleteVariantMstCommandValidator : AbstractValidator<DeleteVariantMstCommand>
{
    public DeleteVariantMstCommandValidator() => RuleFor(command => command.Id).GreaterThan(0);
}
