/*
 * Overwrites a product-category link with supplied values. The handler parses the
 * "PrdId:CategoryId" id and forces both key values onto the supplied entity. It then loads the
 * tracked row by that key and copies the entity's values onto it before saving. A missing row
 * gives an unsuccessful CommandResult, and the validator checks the key and that the entity is
 * non-null.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductCategoryMst.Response;
using FluentValidation;
using MediatR;

namespace ECommerce.Application.ProductCategoryMst.Commands;

public sealed record UpdateProductCategoryMstCommand(string Id, ECommerce.Domain.Entities.ProductCategoryMst Entity) : IRequest<CommandResult<ProductCategoryMstResponse>>;

public sealed class UpdateProductCategoryMstCommandHandler(IApplicationDbContext context) : IRequestHandler<UpdateProductCategoryMstCommand, CommandResult<ProductCategoryMstResponse>>
{
    public async Task<CommandResult<ProductCategoryMstResponse>> Handle(UpdateProductCategoryMstCommand request, CancellationToken cancellationToken)
    {
        var keyParts = request.Id.Split(':');
        // The id's keys overwrite those in the body, so the update cannot move a link to another pair.
        request.Entity.PrdId = long.Parse(keyParts[0]);
        request.Entity.CategoryId = long.Parse(keyParts[1]);
        // Key order as the entity's composite key: product first, then category.
        var entity = await context.ProductCategoryMsts.FindAsync([request.Entity.PrdId, request.Entity.CategoryId], cancellationToken);
        var response = new ProductCategoryMstResponse(request.Id);
        if (entity is null) return new CommandResult<ProductCategoryMstResponse>(false, response, "ProductCategoryMst was not found.");
        // SetValues copies each matching property from request.Entity, and only properties whose
        // values differ become modified; the keys were made equal above, so they stay unchanged.
        context.ProductCategoryMsts.Entry(entity).CurrentValues.SetValues(request.Entity);
        await context.SaveChangesAsync(cancellationToken);
        return new CommandResult<ProductCategoryMstResponse>(true, response, "ProductCategoryMst updated.");
    }
}

public sealed class UpdateProductCategoryMstCommandValidator : AbstractValidator<UpdateProductCategoryMstCommand>
{
    public UpdateProductCategoryMstCommandValidator()
    {
        RuleFor(command => command.Id).MustBeProductCategoryKey();
        RuleFor(command => command.Entity).NotNull();
    }
}
