/*
 * Adds a product-category link. The command carries the domain entity, and the handler adds it,
 * saves, and answers success with an id built from its two keys. For example, PrdId 5 and
 * CategoryId 9 give the id "5:9".
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductCategoryMst.Response;
using MediatR;

namespace ECommerce.Application.ProductCategoryMst.Commands;

public sealed record CreateProductCategoryMstCommand(ECommerce.Domain.Entities.ProductCategoryMst Entity) : IRequest<CommandResult<ProductCategoryMstResponse>>;

public sealed class CreateProductCategoryMstCommandHandler(IApplicationDbContext context) : IRequestHandler<CreateProductCategoryMstCommand, CommandResult<ProductCategoryMstResponse>>
{
    public async Task<CommandResult<ProductCategoryMstResponse>> Handle(CreateProductCategoryMstCommand request, CancellationToken cancellationToken)
    {
        // Nothing is checked before the add; any failure in SaveChangesAsync propagates as an
        // exception instead of an unsuccessful CommandResult.
        context.ProductCategoryMsts.Add(request.Entity);
        await context.SaveChangesAsync(cancellationToken);
        // The returned id uses the same "PrdId:CategoryId" form that the by-id query validates.
        return new CommandResult<ProductCategoryMstResponse>(true, new ProductCategoryMstResponse($"{request.Entity.PrdId}:{request.Entity.CategoryId}"), "ProductCategoryMst created.");
    }
}
