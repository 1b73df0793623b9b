/*
 * Updates an existing state record by primary key. It loads the tracked entity, overwrites its
 * editable fields from the command's entity, stamps the modification time in UTC and saves.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.StateMst.Response;
using MediatR;

namespace ECommerce.Application.StateMst.Commands;

public sealed class UpdateStateMstCommandHandler : IRequestHandler<UpdateStateMstCommand, CommandResult<StateMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public UpdateStateMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<StateMstResponse>> Handle(UpdateStateMstCommand request, CancellationToken cancellationToken)
    {
        var entity = await _context.StateMsts.FindAsync([request.Id], cancellationToken);
        // A missing id is reported as a failed result that carries the requested id, not as an
        // exception.
        if (entity is null) { return new CommandResult<StateMstResponse>(false, new StateMstResponse(request.Id), "StateMst was not found."); }
        // Only these fields are copied, and all other columns keep their stored values. IsActive
        // is taken as given and FindAsync does not filter on it, so an inactive state can be
        // reactivated.
        entity.StateCode = request.Entity.StateCode; entity.StateName = request.Entity.StateName; entity.CountryId = request.Entity.CountryId; entity.IsActive = request.Entity.IsActive; entity.ModifiedBy = request.Entity.ModifiedBy; entity.ModifiedOn = DateTime.UtcNow;
        await _context.SaveChangesAsync(cancellationToken);
        return new CommandResult<StateMstResponse>(true, new StateMstResponse(request.Id), "StateMst updated.");
    }
}
