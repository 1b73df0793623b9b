/*
 * Soft-deletes a city by id: the row stays, flagged as deleted with a UTC timestamp. The result
 * reports success or not-found along with the requested id.
 */
using ECommerce.Application.CityMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.CityMst.Commands;

public sealed record DeleteCityMstCommand(long Id, long ModifiedBy = 0) : IRequest<CommandResult<CityMstResponse>>;

public sealed class DeleteCityMstCommandHandler : IRequestHandler<DeleteCityMstCommand, CommandResult<CityMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public DeleteCityMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<CityMstResponse>> Handle(DeleteCityMstCommand request, CancellationToken cancellationToken)
    {
        // FindAsync looks up by primary key without filtering on IsDeleted, so deleting an already
        // deleted city succeeds again and moves DeletedOn forward.
        var entity = await _context.CityMsts.FindAsync([request.Id], cancellationToken);
        // The response echoes the requested id on both branches, even when no row exists.
        var response = new CityMstResponse(request.Id);

        if (entity is null)
        {
            return new CommandResult<CityMstResponse>(false, response, "CityMst was not found.");
        }
        entity.IsDeleted = true;
        entity.DeletedOn = DateTime.UtcNow;
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<CityMstResponse>(true, response, "CityMst deactivated.");
    }
}

public sealed class DeleteCityMstCommandValidator : AbstractValidator<DeleteCityMstCommand>
{
    public DeleteCityMstCommandValidator() => RuleFor(command => command.Id).GreaterThan(0);
}
