using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductMst.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ProductMst.Queries.ProductMst;

public sealed class GetProductMstsQueryHandler : IRequestHandler<GetProductMstsQuery, IReadOnlyList<ProductMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetProductMstsQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<IReadOnlyList<ProductMstResponse>> Handle(
        GetProductMstsQuery request,
        CancellationToken cancellationToken)
    {
        // Inactive (deleted) products are left out, as in the by-id query. Select is the last
        // operator, so EF Core can run ToResponse on the client after loading each row. An empty
        // table gives an empty list, not null.
        return await _context.ProductMsts
        .Where(e => e.IsActive)
        .Select(e => e.ToResponse())
        .ToListAsync(cancellationToken);
    }
}
