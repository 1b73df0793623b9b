/*
 * Deactivates a product-category link named by a "PrdId:CategoryId" string. The handler parses
 * both parts and finds the row by its two key values. It then clears IsActive, sets ModifiedBy and
 * saves. The validator checks the key's shape through MustBeProductCategoryKey.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductCategoryMst.Response;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.ProductCategoryMst.Commands;

public sealed record DeleteProductCategoryMstCommand(string Id, long ModifiedBy = 0) : IRequest<CommandResult<ProductCategoryMstResponse>>;

public sealed class DeleteProductCategoryMstCommandHandler(IApplicationDbContext context) : IRequestHandler<DeleteProductCategoryMstCommand, CommandResult<ProductCategoryMstResponse>>
{
    public async Task<CommandResult<ProductCategoryMstResponse>> Handle(DeleteProductCategoryMstCommand request, CancellationToken cancellationToken)
    {
        var keyParts = request.Id.Split(':');
        // long.Parse throws on a malformed part and keyParts[1] fails without a separator;
        // MustBeProductCategoryKey rejects such ids, e.g. "5:x" or "5".
        var entity = await context.ProductCategoryMsts.FindAsync([long.Parse(keyParts[0]), long.Parse(keyParts[1])], cancellationToken);
        var response = new ProductCategoryMstResponse(request.Id);
        if (entity is null) return new CommandResult<ProductCategoryMstResponse>(false, response, "ProductCategoryMst was not found.");
        // No Update call is needed, because the entity that FindAsync returns is tracked by the
        // context and SaveChangesAsync picks up these changes.
        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;
        await context.SaveChangesAsync(cancellationToken);
        return new CommandResult<ProductCategoryMstResponse>(true, response, "ProductCategoryMst deactivated.");
    }
}

public sealed class DeleteProductCategoryMstCommandValidator : AbstractValidator<DeleteProductCategoryMstCommand>
{
    public DeleteProductCategoryMstCommandValidator() =>
        RuleFor(command => command.Id).MustBeProductCategoryKey();
}
