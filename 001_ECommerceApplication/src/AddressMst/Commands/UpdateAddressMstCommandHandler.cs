/*
 * Replaces a stored address with the values in the request. The handler first confirms that a row
 * with the given Id exists, then attaches the incoming entity under that key and saves it. The
 * validator requires Id above zero and a non-null Entity.
 */
using ECommerce.Application.AddressMst.Response;
using ECommerce.Application.Behaviours;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.AddressMst.Commands
{
    public sealed class UpdateAddressMstCommandValidator : AbstractValidator<UpdateAddressMstCommand>
    {
        public UpdateAddressMstCommandValidator()
        {
            RuleFor(command => command.Id).GreaterThan(0);
            RuleFor(command => command.Entity).NotNull();
        }
    }
    
    public sealed class UpdateAddressMstCommandHandler : IRequestHandler<UpdateAddressMstCommand, CommandResult<AddressMstResponse>>
    {
        private readonly IApplicationDbContext _context;
        public UpdateAddressMstCommandHandler(IApplicationDbContext context) => _context = context;

        public async Task<CommandResult<AddressMstResponse>> Handle(
            UpdateAddressMstCommand request,
            CancellationToken cancellationToken)
        {
            var current = await _context.AddressMsts.FindAsync([request.Id], cancellationToken);
            var result = new AddressMstResponse(request.Id);
            if (current is null)
                return new CommandResult<AddressMstResponse>(
                    false,
                    result,
                    "AddressMst was not found.");
            // FindAsync left the loaded instance tracked; detaching it lets Update attach
            // request.Entity, a different object with the same key, without a tracking conflict.
            _context.AddressMsts.Entry(current).State = EntityState.Detached;
            // The key comes from request.Id, so any AddressId in the body is overwritten, and
            // Update marks every property modified, so all columns take the request entity's
            // values.
            request.Entity.AddressId = request.Id;
            _context.AddressMsts.Update(request.Entity);
            await _context.SaveChangesAsync(cancellationToken);
            return new CommandResult<AddressMstResponse>(
                true,
                result,
                "AddressMst updated.");
        }
    }
}
