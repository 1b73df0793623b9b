/*
 * Overwrites an attribute's name, slug, active flag and ModifiedBy from the request, after
 * checking that no other active attribute uses the trimmed name or slug. Unlike deletion, an
 * inactive attribute can be found and updated here, so this call can also reactivate or deactivate
 * it.
 */
using ECommerce.Application.AttributeMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.AttributeMst.Commands;

public sealed class UpdateAttributeMstCommandHandler : IRequestHandler<UpdateAttributeMstCommand, CommandResult<AttributeMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public UpdateAttributeMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<AttributeMstResponse>> Handle(UpdateAttributeMstCommand request, CancellationToken cancellationToken)
    {
        var attribute = await _context.AttributeMsts.FindAsync(new object[] { request.Id }, cancellationToken);
        var response = new AttributeMstResponse(request.Id);
        if (attribute is null)
        {
            return new CommandResult<AttributeMstResponse>(false, response, "AttributeMst was not found.");
        }

        var attributeName = request.Entity.AttributeName.Trim();
        var slug = request.Entity.Slug.Trim();
        // The check skips the attribute itself and all inactive rows, and it compares the trimmed
        // values with the stored ones. For example, giving attribute 5 the slug "color" while
        // active attribute 7 has "color" throws.
        var exists = await _context.AttributeMsts.AnyAsync(candidate => candidate.AttributeId != request.Id &&
            candidate.IsActive &&
            (candidate.AttributeName == attributeName || candidate.Slug == slug), cancellationToken);

        if (exists)
        {
            // A clash is thrown as an exception rather than returned as a failed CommandResult, so
            // callers must handle both outcomes.
            throw new InvalidOperationException("An active attribute with this name or slug already exists.");
        }

        attribute.AttributeName = attributeName;
        attribute.Slug = slug;
        attribute.IsActive = request.Entity.IsActive;
        attribute.ModifiedBy = request.Entity.ModifiedBy;
        _context.AttributeMsts.Update(attribute);
        await _context.SaveChangesAsync(cancellationToken);
        return new CommandResult<AttributeMstResponse>(true, response, "AttributeMst updated.");
    }
}
