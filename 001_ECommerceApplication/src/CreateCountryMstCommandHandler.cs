/*
 * Inserts the country row carried in the command, saves it, and reports success with that entity's
 * CountryId.
 */
using ECommerce.Application.Common;
using ECommerce.Application.CountryMst.Commands;
using ECommerce.Application.Entities.CountryMst.Response;
using ECommerce.Application.Interfaces;
using MediatR;

public sealed class CreateCountryMstCommandHandler : IRequestHandler<CreateCountryMstCommand, CommandResult<CountryMstResponse>>
{
    private readonly IApplicationDbContext _context;
    public CreateCountryMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<CountryMstResponse>> Handle(CreateCountryMstCommand request, CancellationToken cancellationToken)
    {
        _context.CountryMsts.Add(request.Entity);

        await _context.SaveChangesAsync(cancellationToken);

        // CountryId is read after the save, so a key the database generates has already been
        // written back onto the entity by EF Core.
        return new CommandResult<CountryMstResponse>(true, new CountryMstResponse(request.Entity.CountryId), "CountryMst created.");
    }
}
