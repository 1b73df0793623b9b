/*
 * Deactivates an address instead of removing its row. The handler looks the record up by key; when
 * it is found, it sets IsActive to false, records ModifiedBy and saves. A missing record gives an
 * unsuccessful result. The validator requires Id above zero, so when validation runs in the
 * pipeline, ids such as 0 or -3 never reach the lookup.
 */
using ECommerce.Application.AddressMst.Response;
using ECommerce.Application.Behaviours;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.AddressMst.Commands
{
    public sealed class DeleteAddressMstCommandValidator : AbstractValidator<DeleteAddressMstCommand>
    {
        public DeleteAddressMstCommandValidator() =>
            RuleFor(command => command.Id).GreaterThan(0);
    }
    
    public sealed class DeleteAddressMstCommandHandler : IRequestHandler<DeleteAddressMstCommand, CommandResult<AddressMstResponse>>
    {
        private readonly IApplicationDbContext _context;
        public DeleteAddressMstCommandHandler(IApplicationDbContext context) => _context = context;

        public async Task<CommandResult<AddressMstResponse>> Handle(
            DeleteAddressMstCommand request,
            CancellationToken cancellationToken)
        {
            var entity = await _context.AddressMsts.FindAsync([request.Id], cancellationToken);
            // The response echoes the requested Id in both outcomes, so a not-found result still
            // tells the caller which id was tried.
            var result = new AddressMstResponse(request.Id);
            if (entity is null)
                return new CommandResult<AddressMstResponse>(
                    false,
                    result,
                    "AddressMst was not found.");
            entity.IsActive = false;
            entity.ModifiedBy = request.ModifiedBy;
            _context.AddressMsts.Update(entity);
            await _context.SaveChangesAsync(cancellationToken);
            return new CommandResult<AddressMstResponse>(
                true,
                result,
                "AddressMst deactivated.");
        }
    }
}
