/*
 * Inserts the product image entity carried by the command and reports success together with the
 * image's key. The validator rejects only a null entity.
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

public sealed class CreateProductImagesMstCommandHandler : IRequestHandler<CreateProductImagesMstCommand, CommandResult<ProductImagesMstResponse>>
{
    private readonly IApplicationDbContext _context;
    public CreateProductImagesMstCommandHandler(IApplicationDbContext context) { _context = context; }
    public async Task<CommandResult<ProductImagesMstResponse>> Handle(CreateProductImagesMstCommand request, CancellationToken cancellationToken)
    {
        // Add only marks the entity for insertion; nothing reaches the database until
        // SaveChangesAsync runs.
        _context.ProductImagesMsts.Add(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);
        // PrdImgId is read after the save, so the response reflects any key value set during that
        // save.
        return new CommandResult<ProductImagesMstResponse>(true, new ProductImagesMstResponse(request.Entity.PrdImgId), "ProductImagesMst created.");
    }
}

public sealed class CreateProductImagesMstCommandValidator : AbstractValidator<CreateProductImagesMstCommand>
{
    public CreateProductImagesMstCommandValidator() { RuleFor(command => command.Entity).NotNull(); }
}
