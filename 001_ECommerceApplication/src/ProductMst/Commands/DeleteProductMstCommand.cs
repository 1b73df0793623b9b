using ECommerce.Application.Common;
using ECommerce.Application.ProductMst.Response;
using MediatR;

namespace ECommerce.Application.ProductMst.Commands
{
    // ──────────────────────────────────────────────────────────────────────────
    // Delete ProductMst  –  CQRS Command
    // ──────────────────────────────────────────────────────────────────────────
    public sealed record DeleteProductMstCommand(long Id, long ModifiedBy = 0)
        : IRequest<CommandResult<ProductMstResponse>>;
}
