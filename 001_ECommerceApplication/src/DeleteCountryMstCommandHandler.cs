using ECommerce.Application.Common;
using ECommerce.Application.CountryMst.Commands;
using ECommerce.Application.Entities.CountryMst.Response;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Common;
using ECommerce.Domain.Entities;
using MediatR;

/// <summary>
/// Soft-deletes a country by flagging it rather than removing the row; the list and the read by id
/// leave it out.
/// </summary>
public sealed class DeleteCountryMstCommandHandler : IRequestHandler<DeleteCountryMstCommand, CommandResult<CountryMstResponse>>
{
    private readonly IApplicationDbContext _context;
    public DeleteCountryMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<CountryMstResponse>> Handle(DeleteCountryMstCommand request, CancellationToken cancellationToken)
    {
        var entity = await _context.CountryMsts.FindAsync(new object[] { request.Id }, cancellationToken);
        var response = new CountryMstResponse(request.Id);

        // A missing id gives a failed result carrying the requested id instead of throwing.
        if (entity is null)
        {
            return new CommandResult<CountryMstResponse>(false, response, "CountryMst was not found.");

        }

        // Only IsDeleted is set here; IsActive is left unchanged.
        entity.IsDeleted = true;
        entity.DeletedOn = DateTime.UtcNow;
        entity.ModifiedBy = request.ModifiedBy;
        _context.CountryMsts.Update(entity);

        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<CountryMstResponse>(true, response, "CountryMst deactivated.");
    }
}
