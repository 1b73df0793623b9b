/*
 * Handles a delete request as a soft delete. The validator requires a positive Id. The handler
 * then finds the review by key, marks it inactive, records who modified it and saves. The result
 * carries the requested Id whether or not the row was found.
 */
using ECommerce.Application.ReviewMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ReviewMst.Commands;

public sealed class DeleteReviewMstCommandValidator : AbstractValidator<DeleteReviewMstCommand>
{
    public DeleteReviewMstCommandValidator()
    {
        RuleFor(command => command.Id).GreaterThan(0);
    }
}

public sealed class DeleteReviewMstCommandHandler : IRequestHandler<DeleteReviewMstCommand, CommandResult<ReviewMstResponse>>
{
    private readonly IApplicationDbContext _context;

    public DeleteReviewMstCommandHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<CommandResult<ReviewMstResponse>> Handle(DeleteReviewMstCommand request, CancellationToken cancellationToken)
    {
        // FindAsync returns an instance the context already tracks before it queries the database
        // by primary key.
        var entity = await _context.ReviewMsts.FindAsync(new object[] { request.Id }, cancellationToken);
        var response = new ReviewMstResponse(request.Id);

        if (entity is null)
        {
            return new CommandResult<ReviewMstResponse>(false, response, "ReviewMst was not found.");
        }

        // The row is kept, and only its active flag changes.
        entity.IsActive = false;
        entity.ModifiedBy = request.ModifiedBy;
        _context.ReviewMsts.Update(entity);
        await _context.SaveChangesAsync(cancellationToken);
        return new CommandResult<ReviewMstResponse>(true, response, "ReviewMst deactivated.");
    }
}
