/*
 * Updates an active attribute option. The handler loads the option, then checks that the target
 * attribute is active, then checks that the value and slug are unique among that attribute's
 * active options. Only after these checks does it copy the trimmed fields over and save. A missing
 * or inactive option comes back as a failed CommandResult, while a missing parent or a duplicate
 * throws InvalidOperationException. The handler reads request.Entity without a null check, so a
 * null entity has to be rejected by the validator before the handler runs.
 */
using ECommerce.Application.AttributeOptionsMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.AttributeOptionsMst.Commands;

public sealed record UpdateAttributeOptionsMstCommand(long Id, ECommerce.Domain.Entities.AttributeOptionsMst Entity) : IRequest<CommandResult<AttributeOptionsMstResponse>>;

public sealed class UpdateAttributeOptionsMstCommandValidator : AbstractValidator<UpdateAttributeOptionsMstCommand>
{
    public UpdateAttributeOptionsMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        RuleFor(command => command.Entity).NotNull();
        // The entity's own rules run only when there is an entity, so a missing one fails on
        // Entity alone.
        When(command => command.Entity is not null, () =>
        {
            RuleFor(command => command.Entity.AttributeId).GreaterThan(0);
            RuleFor(command => command.Entity.AttOptionValue).NotEmpty().MaximumLength(100);
            RuleFor(command => command.Entity.Slug).NotEmpty().MaximumLength(120);
        });
    }
}

public sealed class UpdateAttributeOptionsMstCommandHandler(IApplicationDbContext context) : IRequestHandler<UpdateAttributeOptionsMstCommand, CommandResult<AttributeOptionsMstResponse>>
{
    public async Task<CommandResult<AttributeOptionsMstResponse>> Handle(UpdateAttributeOptionsMstCommand request, CancellationToken cancellationToken)
    {
        // FindAsync returns a tracked entity, so the field assignments below are what
        // SaveChangesAsync persists.
        var option = await context.AttributeOptionsMsts.FindAsync([request.Id], cancellationToken);
        // The response holds only the requested id and is returned on both the failure path and
        // the success path.
        var response = new AttributeOptionsMstResponse(request.Id);

        if (option is null || !option.IsActive)
        {
            return new CommandResult<AttributeOptionsMstResponse>(false, response, "AttributeOptionsMst was not found.");
        }

        // The check uses the AttributeId from the request, not the option's current one, so an
        // update can move an option under a different active attribute.
        var parentExists = await context.AttributeMsts
            .AnyAsync(attribute => attribute.AttributeId == request.Entity.AttributeId && attribute.IsActive, cancellationToken);

        if (!parentExists)
        {
            throw new InvalidOperationException("The active attribute was not found.");
        }

        var optionValue = request.Entity.AttOptionValue.Trim();
        var slug = request.Entity.Slug.Trim();

        // The option being updated is excluded, so saving it again with its own value or slug does
        // not clash. The check covers only the target attribute, so the same value may exist under
        // other attributes.
        var duplicateExists = await context.AttributeOptionsMsts.AnyAsync(
            candidate => candidate.AttOptionId != request.Id
                && candidate.AttributeId == request.Entity.AttributeId
                && candidate.IsActive
                && (candidate.AttOptionValue == optionValue || candidate.Slug == slug),
            cancellationToken);

        if (duplicateExists)
        {
            throw new InvalidOperationException("An active option with this value or slug already exists for the attribute.");
        }

        option.AttributeId = request.Entity.AttributeId;
        option.AttOptionValue = optionValue;
        option.Slug = slug;
        // IsActive is copied from the request, so an update can deactivate the option. Any later
        // update of it then returns not found.
        option.IsActive = request.Entity.IsActive;
        option.ModifiedBy = request.Entity.ModifiedBy;

        // Update marks every property of the option as modified.
        context.AttributeOptionsMsts.Update(option);
        await context.SaveChangesAsync(cancellationToken);

        return new CommandResult<AttributeOptionsMstResponse>(true, response, "AttributeOptionsMst updated.");
    }
}
