/*
 * Creates a variant master row. The handler adds the caller's entity to the VariantMsts set, saves
 * it, and returns a success result carrying the entity's VarId. The validator rejects a command
 * whose Entity is null.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.VariantMst.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.VariantMst.Commands;

public sealed class CreateVariantMstCommandHandler(IApplicationDbContext context) : IRequestHandler<CreateVariantMstCommand, Common.CommandResult<VariantMstResponse>>
{
    private readonly IApplicationDbContext _context = context;
    public async Task<Common.CommandResult<VariantMstResponse>> Handle(CreateVariantMstCommand request, CancellationToken cancellationToken)
    {
        _context.VariantMsts.Add(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);
        // VarId is read only after SaveChangesAsync, so the response carries any key value that
        // was set on the entity during the save.
        return new Common.CommandResult<VariantMstResponse>(true, new VariantMstResponse(request.Entity.VarId), "VariantMst created.");
    }
}

public sealed class CreateVariantMstCommandValidator : AbstractValidator<CreateVariantMstCommand>
{
    public CreateVariantMstCommandValidator() => RuleFor(command => command.Entity).NotNull();
}
