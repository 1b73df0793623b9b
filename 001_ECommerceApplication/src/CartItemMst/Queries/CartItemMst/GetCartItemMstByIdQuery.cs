/*
 * Fetches one active cart item by key as a response object, building it with a projection inside
 * the query; the validator requires a positive id.
 */
using MediatR;
using ECommerce.Application.CartItemMst.Response;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;

using FluentValidation;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
namespace ECommerce.Application.CartItemMst.Queries.CartItemMst;

public sealed record GetCartItemMstByIdQuery(long CItemId) : IRequest<CartItemMstResponse>;

public sealed class GetCartItemMstByIdQueryHandler : IRequestHandler<GetCartItemMstByIdQuery, CartItemMstResponse>
{
    private readonly IApplicationDbContext _context;

    public GetCartItemMstByIdQueryHandler(IApplicationDbContext context) => _context = context;

    public Task<CartItemMstResponse> Handle(GetCartItemMstByIdQuery request, CancellationToken cancellationToken)
    {
        // An item that is missing or inactive yields null; the null-forgiving operator only
        // affects nullability checking, so callers receive null despite the non-nullable return
        // type, and more than one match would throw.
        return _context.CartItemMsts
            .AsNoTracking()
            .Where(entity => entity.CItemId == request.CItemId && entity.IsActive)
            .Select(entity => new CartItemMstResponse(entity.CItemId)
            {
                CartId = entity.CartId,
                PrdId = entity.PrdId,
                VarId = entity.VarId,
                Qty = entity.Qty,
                Price = entity.Price,
                IsActive = entity.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken)!;
    }
}

public sealed class GetCartItemMstByIdQueryValidator : AbstractValidator<GetCartItemMstByIdQuery>
{
    public GetCartItemMstByIdQueryValidator() =>
        RuleFor(command => command.CItemId).GreaterThan(0);
}
