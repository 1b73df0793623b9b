/*
 * Overwrites an existing product image with the values of the supplied entity. The entity's key is
 * forced to the command Id, the tracked row is fetched by that key, and its current values are
 * copied over before saving. A missing row returns an unsuccessful result.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductImagesMst.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using System.Threading;
using System.Threading.Tasks;

namespace ECommerce.Application.ProductImagesMst.Commands;

public sealed class UpdateProductImagesMstCommandHandler : IRequestHandler<UpdateProductImagesMstCommand, CommandResult<ProductImagesMstResponse>>
{
    private readonly IApplicationDbContext _context;
    public UpdateProductImagesMstCommandHandler(IApplicationDbContext context) { _context = context; }
    public async Task<CommandResult<ProductImagesMstResponse>> Handle(UpdateProductImagesMstCommand request, CancellationToken cancellationToken)
    {
        // Setting the key first means SetValues copies a key equal to the tracked row's, so a
        // different key in the incoming entity never reaches the stored row.
        request.Entity.PrdImgId = request.Id;
        var entity = await _context.ProductImagesMsts.FindAsync(new object[] { request.Id }, cancellationToken);
        var response = new ProductImagesMstResponse(request.Id);
        if (entity is null) return new CommandResult<ProductImagesMstResponse>(false, response, "ProductImagesMst was not found.");
        // SetValues copies every mapped property of the supplied entity, including IsActive and
        // ModifiedBy, so the caller must send the full row rather than only the changed fields.
        _context.ProductImagesMsts.Entry(entity).CurrentValues.SetValues(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);
        return new CommandResult<ProductImagesMstResponse>(true, response, "ProductImagesMst updated.");
    }
}

public sealed class UpdateProductImagesMstCommandValidator : AbstractValidator<UpdateProductImagesMstCommand>
{
    public UpdateProductImagesMstCommandValidator() { RuleFor(command => command.Id).GreaterThan(0); RuleFor(command => command.Entity).NotNull(); }
}
