using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductMst.Response;
using MediatR;

namespace ECommerce.Application.ProductMst.Queries.ProductMst;

/// <summary>
/// Works only through the IApplicationDbContext interface, not a concrete database context.
/// </summary>
public sealed class GetProductMstByIdQueryHandler : IRequestHandler<GetProductMstByIdQuery, ProductMstResponse?>
{
    private readonly IApplicationDbContext _context;

    public GetProductMstByIdQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }
}
