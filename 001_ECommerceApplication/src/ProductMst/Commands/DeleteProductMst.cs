/*
 * Deactivates a product rather than removing its row: the handler finds the product by Id, sets
 * IsActive to false, records ModifiedBy and saves, while the validator only requires a positive
 * Id.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductMst.Response;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.ProductMst.Commands;

public sealed class DeleteProductMstCommandHandler : IRequestHandler<DeleteProductMstCommand, CommandResult<ProductMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public DeleteProductMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<ProductMstResponse>> Handle(DeleteProductMstCommand request, CancellationToken cancellationToken)
    {
        var entity = await _context.ProductMsts.FindAsync([request.Id], cancellationToken);
        // The response is built before the lookup so that both the failure and the success result
        // carry the requested Id.
        var response = new ProductMstResponse(request.Id);
        // A missing product yields an unsuccessful result instead of an exception, and nothing is
        // saved.
        if (entity is null) return new CommandResult<ProductMstResponse>(false, response, "ProductMst was not found.");
        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;
        _context.ProductMsts.Update(entity);
        await _context.SaveChangesAsync(cancellationToken);
        return new CommandResult<ProductMstResponse>(true, response, "ProductMst deactivated.");
    }
}

public sealed class DeleteProductMstCommandValidator : AbstractValidator<DeleteProductMstCommand>
{
    public DeleteProductMstCommandValidator() => RuleFor(command => command.Id).GreaterThan(0);
}
