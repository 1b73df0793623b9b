/*
 * Applies an UpdateCountryMstCommand to the stored country row: it looks the row up by primary
 * key, copies code, name and active flag from the request, stamps the modification time and saves,
 * reporting the outcome as a CommandResult.
 */
namespace ECommerce.Application.CountryMst.Commands;

using System;
using System.Threading;
using System.Threading.Tasks;
using ECommerce.Application.Common;
using ECommerce.Application.Entities.CountryMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;

public sealed class UpdateCountryMstCommandHandler
    : IRequestHandler<UpdateCountryMstCommand, CommandResult<CountryMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public UpdateCountryMstCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<CommandResult<CountryMstResponse>> Handle(
        UpdateCountryMstCommand request,
        CancellationToken cancellationToken)
    {
        var entity = await _context.CountryMsts.FindAsync([request.Id], cancellationToken);
        // The response carries only the requested id, both when the row is not found and when the
        // update succeeds.
        var response = new CountryMstResponse(request.Id);
        if (entity is null)
        {
            return new CommandResult<CountryMstResponse>(false, response, "CountryMst was not found.");
        }

        entity.CountryCode = request.Entity.CountryCode;
        entity.CountryName = request.Entity.CountryName;
        entity.IsActive = request.Entity.IsActive;
        // The time is stored as UTC; FindAsync returns a tracked entity, so SaveChangesAsync
        // writes these assignments without an explicit Update call.
        entity.ModifiedOn = DateTime.UtcNow;

        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<CountryMstResponse>(true, response, "CountryMst updated.");
    }
}
