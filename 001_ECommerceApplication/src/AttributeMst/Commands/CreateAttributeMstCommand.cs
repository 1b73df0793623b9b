/*
 * Creates an attribute master record. The validator requires an entity with a non-empty name of at
 * most 100 characters and a non-empty slug of at most 120. The handler trims both values and
 * refuses the create when an active attribute already uses that name or slug. Otherwise it adds
 * and saves the entity and returns its AttributeId as read after saving. The handler reads
 * request.Entity without a null check, so a null entity has to be rejected by the validator before
 * the handler runs.
 */
using ECommerce.Application.AttributeMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.AttributeMst.Commands;

public sealed record CreateAttributeMstCommand(ECommerce.Domain.Entities.AttributeMst Entity) : IRequest<CommandResult<AttributeMstResponse>>;

public sealed class CreateAttributeMstCommandValidator : AbstractValidator<CreateAttributeMstCommand>
{
    public CreateAttributeMstCommandValidator()
    {
        RuleFor(command => command.Entity).NotNull();
        // The entity's own rules run only when there is an entity, so a missing one fails on
        // Entity alone.
        When(command => command.Entity is not null, () =>
        {
            RuleFor(command => command.Entity.AttributeName).NotEmpty().MaximumLength(100);
            RuleFor(command => command.Entity.Slug).NotEmpty().MaximumLength(120);
        });
    }
}

public sealed class CreateAttributeMstCommandHandler(IApplicationDbContext context) : IRequestHandler<CreateAttributeMstCommand, CommandResult<AttributeMstResponse>>
{
    public async Task<CommandResult<AttributeMstResponse>> Handle(CreateAttributeMstCommand request, CancellationToken cancellationToken)
    {
        var attributeName = request.Entity.AttributeName.Trim();
        var slug = request.Entity.Slug.Trim();

        // The check uses the trimmed values, so " Color" clashes with an existing "Color".
        // Inactive rows are ignored, so a name held only by an inactive attribute can be reused.
        var duplicateExists = await context.AttributeMsts.AnyAsync(
            attribute => attribute.IsActive && (attribute.AttributeName == attributeName || attribute.Slug == slug),
            cancellationToken);

        if (duplicateExists)
        {
            // A duplicate is reported by throwing, not by returning a failed CommandResult.
            throw new InvalidOperationException("An active attribute with this name or slug already exists.");
        }

        // The trimmed values are written back only after the duplicate check passes, so a rejected
        // request leaves the passed entity unchanged.
        request.Entity.AttributeName = attributeName;
        request.Entity.Slug = slug;

        context.AttributeMsts.Add(request.Entity);
        await context.SaveChangesAsync(cancellationToken);

        return new CommandResult<AttributeMstResponse>(
            true,
            new AttributeMstResponse(request.Entity.AttributeId),
            "AttributeMst created.");
    }
}
