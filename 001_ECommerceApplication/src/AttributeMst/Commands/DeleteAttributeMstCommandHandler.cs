/*
 * Soft-deletes an attribute by marking the attribute and each of its active options inactive and
 * stamping them with UTC modification times. All of these changes are written in one
 * SaveChangesAsync call.
 */
using ECommerce.Application.AttributeMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.AttributeMst.Commands;

public sealed class DeleteAttributeMstCommandHandler : IRequestHandler<DeleteAttributeMstCommand, CommandResult<AttributeMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public DeleteAttributeMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<AttributeMstResponse>> Handle(DeleteAttributeMstCommand request, CancellationToken cancellationToken)
    {
        var attribute = await _context.AttributeMsts.FindAsync(new object[] { request.Id }, cancellationToken);
        var response = new AttributeMstResponse(request.Id);
        // An attribute that is already inactive counts as missing, so deleting the same id twice
        // returns a failed result the second time. The response carries only the requested id.
        if (attribute is null || !attribute.IsActive)
        {
            return new CommandResult<AttributeMstResponse>(false, response, "AttributeMst was not found.");
        }

        attribute.IsActive = false;
        attribute.ModifiedOn = DateTime.UtcNow;
        // The options are loaded and changed before saving, so the attribute and its options are
        // written by the same save.
        var options = await _context.AttributeOptionsMsts
            .Where(option => option.AttributeId == request.Id && option.IsActive)
            .ToListAsync(cancellationToken);

        foreach (var option in options)
        {
            option.IsActive = false;
            option.ModifiedOn = DateTime.UtcNow;
        }

        await _context.SaveChangesAsync(cancellationToken);
        return new CommandResult<AttributeMstResponse>(true, response, "AttributeMst deactivated.");
    }
}
