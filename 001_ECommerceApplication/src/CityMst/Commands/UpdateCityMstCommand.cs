/*
 * Overwrites an existing city's name, state, country, active flag and modifier from the supplied
 * entity. The row is found by the separate Id, not by any id inside the entity. A missing row
 * yields a failed result and nothing is saved.
 */
using ECommerce.Application.CityMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.CityMst.Commands;

public sealed record UpdateCityMstCommand(long Id, ECommerce.Domain.Entities.CityMst Entity) : IRequest<CommandResult<CityMstResponse>>;

public sealed class UpdateCityMstCommandHandler : IRequestHandler<UpdateCityMstCommand, CommandResult<CityMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public UpdateCityMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<CityMstResponse>> Handle(UpdateCityMstCommand request, CancellationToken cancellationToken)
    {
        // Deleted rows are found too. IsDeleted is not copied below, so an update leaves a deleted
        // city deleted.
        var entity = await _context.CityMsts.FindAsync([request.Id], cancellationToken);
        var response = new CityMstResponse(request.Id);

        if (entity is null)
        {
            return new CommandResult<CityMstResponse>(false, response, "CityMst was not found.");
        }

        entity.CityName = request.Entity.CityName;
        entity.StateId = request.Entity.StateId;
        entity.CountryId = request.Entity.CountryId;
        entity.IsActive = request.Entity.IsActive;
        entity.ModifiedBy = request.Entity.ModifiedBy;
        entity.ModifiedOn = DateTime.UtcNow;
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<CityMstResponse>(true, response, "CityMst updated.");
    }
}

public sealed class UpdateCityMstCommandValidator : AbstractValidator<UpdateCityMstCommand>
{
    public UpdateCityMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        // Both rules must pass: Id from 1 upward and a non-null entity, because the handler reads
        // the entity's fields with no null check.
        RuleFor(command => command.Entity).NotNull();
    }
}
