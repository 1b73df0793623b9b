/*
 * Deactivates an attribute row by key instead of removing it: it finds the row, clears IsActive,
 * records ModifiedBy, and saves. A missing key yields a failed result rather than an exception.
 * Both outcomes carry the requested Id, so the caller gets its key back either way.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductAttributeMst.Response;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.ProductAttributeMst.Commands;

public sealed class DeleteProductAttributeMstCommandHandler : IRequestHandler<DeleteProductAttributeMstCommand, CommandResult<ProductAttributeMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public DeleteProductAttributeMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<ProductAttributeMstResponse>> Handle(DeleteProductAttributeMstCommand request, CancellationToken cancellationToken)
    {
        // The lookup does not filter on IsActive, so an already deactivated row is found, saved
        // again with the new ModifiedBy, and still reported as success.
        var entity = await _context.ProductAttributeMsts.FindAsync([request.Id], cancellationToken);
        var response = new ProductAttributeMstResponse(request.Id);
        if (entity is null) return new CommandResult<ProductAttributeMstResponse>(false, response, "ProductAttributeMst was not found.");

        // Clearing this flag is what hides the row from the active-only queries in this module.
        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;
        _context.ProductAttributeMsts.Update(entity);
        await _context.SaveChangesAsync(cancellationToken);

        return new CommandResult<ProductAttributeMstResponse>(true, response, "ProductAttributeMst deactivated.");
    }
}
