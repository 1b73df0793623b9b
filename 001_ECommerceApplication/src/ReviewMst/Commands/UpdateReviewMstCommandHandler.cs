/*
 * Handles a full replace of a review. The validator requires a positive Id and a non-null Entity.
 * The handler forces the entity's key to the requested Id and checks that such a row exists. It
 * then saves the supplied entity over that row.
 */
using ECommerce.Application.ReviewMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ReviewMst.Commands;

public sealed class UpdateReviewMstCommandValidator : AbstractValidator<UpdateReviewMstCommand>
{
    public UpdateReviewMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
        RuleFor(command => command.Entity).NotNull();
    }
}

public sealed class UpdateReviewMstCommandHandler : IRequestHandler<UpdateReviewMstCommand, CommandResult<ReviewMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public UpdateReviewMstCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<CommandResult<ReviewMstResponse>> Handle(UpdateReviewMstCommand request, CancellationToken cancellationToken)
    {
        // The Id wins over any key in the body: Id 7 with a body RvuId of 3 updates row 7.
        request.Entity.RvuId = request.Id;
        // AsNoTracking stops this check from tracking a second instance with the same key, which
        // would make Update throw when it attaches request.Entity.
        var entity = await _context.ReviewMsts.AsNoTracking().SingleOrDefaultAsync(existing => existing.RvuId == request.Id, cancellationToken);
        var response = new ReviewMstResponse(request.Id);

        if (entity is null)
        {
            return new CommandResult<ReviewMstResponse>(false, response, "ReviewMst was not found.");
        }

        // Update marks every property as modified, so fields left unset in the body are saved as
        // their defaults.
        _context.ReviewMsts.Update(request.Entity);
        await _context.SaveChangesAsync(cancellationToken);
        return new CommandResult<ReviewMstResponse>(true, response, "ReviewMst updated.");
    }
}
