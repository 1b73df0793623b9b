/*
 * Deactivates an attribute option instead of removing its row. The handler finds the option by
 * primary key, clears IsActive, stamps ModifiedOn in UTC and saves.
 */
using ECommerce.Application.AttributeOptionsMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.AttributeOptionsMst.Commands;

public sealed record DeleteAttributeOptionsMstCommand(long Id) : IRequest<CommandResult<AttributeOptionsMstResponse>>;

public sealed class DeleteAttributeOptionsMstCommandHandler
    : IRequestHandler<DeleteAttributeOptionsMstCommand, CommandResult<AttributeOptionsMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public DeleteAttributeOptionsMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<AttributeOptionsMstResponse>> Handle(DeleteAttributeOptionsMstCommand request, CancellationToken cancellationToken)
    {
        // FindAsync can return an entity the context already tracks without querying the database.
        var entity = await _context.AttributeOptionsMsts.FindAsync([request.Id], cancellationToken);
        // The response echoes the requested id on both the failure path and the success path.
        var response = new AttributeOptionsMstResponse(request.Id);

        // An option that is already deactivated is reported as not found, so a second delete of
        // the same id returns false and saves nothing.
        if (entity is null || !entity.IsActive)
        {
            return new CommandResult<AttributeOptionsMstResponse>(false, response, "AttributeOptionsMst was not found.");
        }

        entity.IsActive = false;
        entity.ModifiedOn = DateTime.UtcNow;
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<AttributeOptionsMstResponse>(true, response, "AttributeOptionsMst deactivated.");
    }
}

public sealed class DeleteAttributeOptionsMstCommandValidator : AbstractValidator<DeleteAttributeOptionsMstCommand>
{
    public DeleteAttributeOptionsMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
    }
}
