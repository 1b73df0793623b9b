/*
 * Saves the command's entity as a new row through the application database context, then reports
 * success with a response built from the entity's AttributeId. The add is only written to the
 * database by SaveChangesAsync, and the key is read from the entity after that call returns.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductAttributeMst.Response;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.ProductAttributeMst.Commands;

public sealed class CreateProductAttributeMstCommandHandler : IRequestHandler<CreateProductAttributeMstCommand, CommandResult<ProductAttributeMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public CreateProductAttributeMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<ProductAttributeMstResponse>> Handle(CreateProductAttributeMstCommand request, CancellationToken cancellationToken)
    {
        _context.ProductAttributeMsts.Add(request.Entity);
        // If saving throws, no result is built and the exception propagates to the caller.
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<ProductAttributeMstResponse>(true, new ProductAttributeMstResponse(request.Entity.AttributeId), "ProductAttributeMst created.");
    }
}
