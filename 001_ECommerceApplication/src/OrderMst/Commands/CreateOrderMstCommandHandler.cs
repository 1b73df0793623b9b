/*
 * Adds the supplied order entity to the database context, saves it, and returns a success result
 * that carries the entity's OdrId. The handler does not check for duplicates or existing orders.
 * The validator rejects only a null entity, so field values are stored as given.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.OrderMst.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.OrderMst.Commands;

public sealed class CreateOrderMstCommandHandler : IRequestHandler<CreateOrderMstCommand, CommandResult<OrderMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public CreateOrderMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<OrderMstResponse>> Handle(CreateOrderMstCommand request, CancellationToken cancellationToken)
    {
        _context.OrderMsts.Add(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);
        // OdrId is read after SaveChangesAsync, so a key the store fills in on save appears in the
        // response.
        return new CommandResult<OrderMstResponse>(true, new OrderMstResponse( request.Entity.OdrId), "OrderMst created.");
    }
}

public sealed class CreateOrderMstCommandValidator : AbstractValidator<CreateOrderMstCommand>
{
    public CreateOrderMstCommandValidator() => RuleFor(command => command.Entity).NotNull();
}
