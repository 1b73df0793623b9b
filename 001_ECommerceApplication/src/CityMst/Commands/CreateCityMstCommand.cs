/*
 * Creates a city, or, when a city with the same state id and city name already exists, overwrites
 * a few fields of that row instead, so repeat calls through this path add no duplicate row. Either
 * branch saves once and returns the city id with a message naming the branch taken.
 */
using ECommerce.Application.CityMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CityMst.Commands;

public sealed record CreateCityMstCommand(ECommerce.Domain.Entities.CityMst Entity) : IRequest<CommandResult<CityMstResponse>>;

public sealed class CreateCityMstCommandHandler : IRequestHandler<CreateCityMstCommand, CommandResult<CityMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public CreateCityMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<CityMstResponse>> Handle(CreateCityMstCommand request, CancellationToken cancellationToken)
    {
        // The match uses state id and city name only. Country id plays no part, so the same name
        // and state under a different country still hits the existing row.
        var existingCity = await _context.CityMsts.FirstOrDefaultAsync(
            city => city.StateId == request.Entity.StateId && city.CityName == request.Entity.CityName,
            cancellationToken);
        if (existingCity is null)
        {
            _context.CityMsts.Add(request.Entity);
            await _context.SaveChangesAsync(cancellationToken);
            // The id is read after the save, so a key assigned by the database during the save is
            // included.
            return new CommandResult<CityMstResponse>(true, new CityMstResponse(request.Entity.CityId), "CityMst created.");
        }

        // Name and state already match, so only country, active, deleted and modifier fields are
        // copied. Passing IsDeleted false revives a deleted row.
        existingCity.CountryId = request.Entity.CountryId;
        existingCity.IsActive = request.Entity.IsActive;
        existingCity.IsDeleted = request.Entity.IsDeleted;
        existingCity.ModifiedBy = request.Entity.ModifiedBy;
        existingCity.ModifiedOn = DateTime.UtcNow;
        await _context.SaveChangesAsync(cancellationToken);
        return new CommandResult<CityMstResponse>(true, new CityMstResponse(existingCity.CityId), "CityMst updated.");
    }
}

public sealed class CreateCityMstCommandValidator : AbstractValidator<CreateCityMstCommand>
{
    public CreateCityMstCommandValidator() => RuleFor(command => command.Entity).NotNull();
}
