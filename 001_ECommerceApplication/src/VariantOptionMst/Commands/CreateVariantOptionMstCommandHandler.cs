/*
 * Inserts the variant option row from the command, saves it, and answers with a success result
 * holding its VarOptionId.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.VariantOptionMst.Response;
using MediatR;

namespace ECommerce.Application.VariantOptionMst.Commands;

public sealed class CreateVariantOptionMstCommandHandler : IRequestHandler<CreateVariantOptionMstCommand, CommandResult<VariantOptionMstResponse>>
{
    private readonly IApplicationDbContext _context;
    public CreateVariantOptionMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<VariantOptionMstResponse>> Handle(CreateVariantOptionMstCommand request, CancellationToken cancellationToken)
    {
        _context.VariantOptionMsts.Add(request.Entity);

        await _context.SaveChangesAsync(cancellationToken);

        // VarOptionId is read after the save, so a database-generated key is already set on the
        // entity.
        return new CommandResult<VariantOptionMstResponse>(true, new VariantOptionMstResponse(request.Entity.VarOptionId), "VariantOptionMst created.");
    }
}
