/*
 * Handles creation of an address record: the validator rejects a request with no Entity, and the
 * handler adds that entity to the AddressMsts set, saves it, and reports success with the entity's
 * AddressId.
 */
using ECommerce.Application.AddressMst.Response;
using ECommerce.Application.Behaviours;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.AddressMst.Commands
{
    public sealed class CreateAddressMstCommandValidator : AbstractValidator<CreateAddressMstCommand>
    {
        public CreateAddressMstCommandValidator() =>
            RuleFor(command => command.Entity).NotNull();
    }
    
    public sealed class CreateAddressMstCommandHandler : IRequestHandler<CreateAddressMstCommand, CommandResult<AddressMstResponse>>
    {
        private readonly IApplicationDbContext _context;
        public CreateAddressMstCommandHandler(IApplicationDbContext context) => _context = context;

        public async Task<CommandResult<AddressMstResponse>> Handle(
            CreateAddressMstCommand request,
            CancellationToken cancellationToken)
        {
            _context.AddressMsts.Add(request.Entity);
            await _context.SaveChangesAsync(cancellationToken);
            // AddressId is read from the entity only after SaveChangesAsync, so a key the database
            // assigns during the save appears in the response.
            return new CommandResult<AddressMstResponse>(
                true,
                new AddressMstResponse(request.Entity.AddressId),
                "AddressMst created.");
        }
    }
}
