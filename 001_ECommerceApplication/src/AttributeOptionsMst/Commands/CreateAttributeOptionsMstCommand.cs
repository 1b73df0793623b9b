/*
 * Creates an attribute option from a MediatR command after two database checks. The parent
 * attribute must exist and be active, and no active option of that attribute may already use the
 * same value or slug. The handler trims the value and slug on the command's own entity before the
 * duplicate check and the insert, so the text it compares is the text it stores. A failed check
 * throws InvalidOperationException rather than returning a failed CommandResult, and success
 * returns the new option's id.
 */
using ECommerce.Application.AttributeOptionsMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.AttributeOptionsMst.Commands;

public sealed record CreateAttributeOptionsMstCommand(ECommerce.Domain.Entities.AttributeOptionsMst Entity) : IRequest<CommandResult<AttributeOptionsMstResponse>>;

public sealed class CreateAttributeOptionsMstCommandHandler
    : IRequestHandler<CreateAttributeOptionsMstCommand, CommandResult<AttributeOptionsMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public CreateAttributeOptionsMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<AttributeOptionsMstResponse>> Handle(CreateAttributeOptionsMstCommand request, CancellationToken cancellationToken)
    {
        var option = request.Entity;
        // Only active attributes count, so an option cannot be attached to a deactivated attribute
        // even if that attribute's row still exists.
        var parentExists = await _context.AttributeMsts.AnyAsync(
            attribute => attribute.AttributeId == option.AttributeId && attribute.IsActive,
            cancellationToken);

        if (!parentExists)
        {
            throw new InvalidOperationException("The active attribute was not found.");
        }

        option.AttOptionValue = option.AttOptionValue.Trim();
        option.Slug = option.Slug.Trim();

        // A matching value or a matching slug is enough to reject the option. Inactive options are
        // ignored, so a deactivated "Red" does not block a new "Red".
        var duplicateExists = await _context.AttributeOptionsMsts.AnyAsync(
            candidate => candidate.AttributeId == option.AttributeId
                && candidate.IsActive
                && (candidate.AttOptionValue == option.AttOptionValue || candidate.Slug == option.Slug),
            cancellationToken);

        if (duplicateExists)
        {
            throw new InvalidOperationException("An active option with this value or slug already exists for the attribute.");
        }

        _context.AttributeOptionsMsts.Add(option);
        await _context.SaveChangesAsync(cancellationToken);

        // AttOptionId is read after SaveChangesAsync, so a key the database assigns on insert is
        // the one returned.
        return new CommandResult<AttributeOptionsMstResponse>(true, new AttributeOptionsMstResponse(option.AttOptionId), "AttributeOptionsMst created.");
    }
}

public sealed class CreateAttributeOptionsMstCommandValidator : AbstractValidator<CreateAttributeOptionsMstCommand>
{
    public CreateAttributeOptionsMstCommandValidator()
    {
        RuleFor(command => command.Entity).NotNull();
        // The entity's own rules run only when there is an entity, so a missing one fails on
        // Entity alone.
        When(command => command.Entity is not null, () =>
        {
            RuleFor(command => command.Entity.AttributeId).GreaterThan(0);
            // Lengths are checked on the untrimmed text, so surrounding spaces count toward the
            // 100 and 120 limits even though the handler later trims them.
            RuleFor(command => command.Entity.AttOptionValue).NotEmpty().MaximumLength(100);
            RuleFor(command => command.Entity.Slug).NotEmpty().MaximumLength(120);
        });
    }
}
