/*
 * Adds a new brand from a caller-supplied entity and saves it, returning the brand's id wrapped in
 * a success result. The validator only requires the entity to be present; none of its fields are
 * checked.
 */
using ECommerce.Application.BrandMst.Response;
using ECommerce.Domain.Entities;
using ECommerce.Application.Common;
 
using ECommerce.Application.Interfaces;
using MediatR;
using FluentValidation;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace ECommerce.Application.BrandMst.Commands;

public sealed record CreateBrandMstCommand(ECommerce.Domain.Entities.BrandMst Entity) : IRequest<CommandResult<BrandMstResponse>>;

public sealed class CreateBrandMstCommandHandler(IApplicationDbContext context) : IRequestHandler<CreateBrandMstCommand, CommandResult<BrandMstResponse>>
{
    public async Task<CommandResult<BrandMstResponse>> Handle(CreateBrandMstCommand request, CancellationToken cancellationToken)
    {
        context.BrandMsts.Add(request.Entity);
        // The id is read from the entity only after saving, so a key the database generates on
        // insert is the one that gets returned.
        await context.SaveChangesAsync(cancellationToken);
        return new CommandResult<BrandMstResponse>(true, new BrandMstResponse(request.Entity.BrandId), "BrandMst created.");
    }
}

public sealed class CreateBrandMstCommandValidator : AbstractValidator<CreateBrandMstCommand>
{
    public CreateBrandMstCommandValidator() => RuleFor(command => command.Entity).NotNull();
}
