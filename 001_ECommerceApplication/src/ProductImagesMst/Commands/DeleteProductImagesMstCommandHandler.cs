/*
 * Soft-deletes a product image: it loads the row by primary key, clears IsActive, stamps
 * ModifiedBy, then saves. A missing row yields an unsuccessful result instead of an exception, and
 * the validator requires an id above zero.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductImagesMst.Response;
using FluentValidation;
using MediatR;
using System.Threading;
using System.Threading.Tasks;

namespace ECommerce.Application.ProductImagesMst.Commands;

public sealed class DeleteProductImagesMstCommandHandler : IRequestHandler<DeleteProductImagesMstCommand, CommandResult<ProductImagesMstResponse>>
{
    private readonly IApplicationDbContext _context;
    public DeleteProductImagesMstCommandHandler(IApplicationDbContext context) { _context = context; }
    public async Task<CommandResult<ProductImagesMstResponse>> Handle(DeleteProductImagesMstCommand request, CancellationToken cancellationToken)
    {
        var entity = await _context.ProductImagesMsts.FindAsync(new object[] { request.Id }, cancellationToken);
        // The response carries the requested id in both outcomes, so the caller can tell which
        // image the result refers to.
        var response = new ProductImagesMstResponse(request.Id);
        if (entity is null) return new CommandResult<ProductImagesMstResponse>(false, response, "ProductImagesMst was not found.");
        // The row stays in the table, but the image listing filters on IsActive, so it no longer
        // appears there.
        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;
        _context.ProductImagesMsts.Update(entity);
        await _context.SaveChangesAsync(cancellationToken);
        return new CommandResult<ProductImagesMstResponse>(true, response, "ProductImagesMst deactivated.");
    }
}

public sealed class DeleteProductImagesMstCommandValidator : AbstractValidator<DeleteProductImagesMstCommand>
{
    public DeleteProductImagesMstCommandValidator() { RuleFor(command => command.Id).GreaterThan(0); }
}
