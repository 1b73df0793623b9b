/*
 * Lists every active cart item as response objects, ordered by key ascending and built by a
 * projection inside the query; inactive rows, such as those the delete command deactivates, are
 * left out.
 */
using MediatR;
using ECommerce.Application.CartItemMst.Response;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;

using FluentValidation;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
namespace ECommerce.Application.CartItemMst.Queries.CartItemMst;

public sealed record GetCartItemMstsQuery() : IRequest<IReadOnlyList<CartItemMstResponse>>;

public sealed class GetCartItemMstsQueryHandler : IRequestHandler<GetCartItemMstsQuery, IReadOnlyList<CartItemMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetCartItemMstsQueryHandler(IApplicationDbContext context) => _context = context;

    public async Task<IReadOnlyList<CartItemMstResponse>> Handle(GetCartItemMstsQuery request, CancellationToken cancellationToken)
    {
        // With no active rows the result is an empty list, not null; the whole set is loaded at
        // once with no paging.
        return await _context.CartItemMsts
            .AsNoTracking()
            .Where(entity => entity.IsActive)
            .OrderBy(entity => entity.CItemId)
            .Select(entity => new CartItemMstResponse(entity.CItemId)
            {
                CartId = entity.CartId,
                PrdId = entity.PrdId,
                VarId = entity.VarId,
                Qty = entity.Qty,
                Price = entity.Price,
                IsActive = entity.IsActive
            })
            .ToListAsync(cancellationToken);
    }
}

/// <summary>
/// The validator has no rules, so every request of this query passes validation.
/// </summary>
public sealed class GetCartItemMstsQueryValidator : AbstractValidator<GetCartItemMstsQuery>
{
}
