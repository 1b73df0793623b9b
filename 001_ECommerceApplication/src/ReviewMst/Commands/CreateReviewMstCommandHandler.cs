/*
 * Adds the review entity carried by the command to the context, saves it, and returns a success
 * result holding that entity's RvuId.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.ReviewMst.Response;
using MediatR;

namespace ECommerce.Application.ReviewMst.Commands;

public sealed class CreateReviewMstCommandHandler : IRequestHandler<CreateReviewMstCommand, CommandResult<ReviewMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public CreateReviewMstCommandHandler(IApplicationDbContext context) => _context = context;

    public async Task<CommandResult<ReviewMstResponse>> Handle(CreateReviewMstCommand request, CancellationToken cancellationToken)
    {
        _context.ReviewMsts.Add(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);
        // RvuId is read only after SaveChangesAsync, so a key assigned during the save is the one
        // the response carries.
        return new CommandResult<ReviewMstResponse>(true, new ReviewMstResponse(request.Entity.RvuId), "ReviewMst created.");
    }
}
