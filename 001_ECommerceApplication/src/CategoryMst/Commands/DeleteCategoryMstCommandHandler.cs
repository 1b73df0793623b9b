namespace ECommerce.Application.CategoryMst.Commands;

using ECommerce.Application.CategoryMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;

/// <summary>
/// Represents the handler class of the Command.
/// </summary>
public sealed class DeleteCategoryMstCommandHandler : IRequestHandler<DeleteCategoryMstCommand, CommandResult<CategoryMstResponse>>
{
    /// <summary>
    /// The context.
    /// </summary>
    private IApplicationDbContext context;

    /// <summary>
    /// Initializes a new instance of the <see cref="DeleteCategoryMstCommandHandler"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public DeleteCategoryMstCommandHandler(IApplicationDbContext context) => this.context = context;

    /// <summary>
    /// Handles the specified request.
    /// </summary>
    /// <param name="request">The request.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The value of the valid delete Response model if valid, otherwise the validation inputs are not valid.</returns>
    public async Task<CommandResult<CategoryMstResponse>> Handle(DeleteCategoryMstCommand request, CancellationToken cancellationToken)
    {
        // FindAsync does not filter IsDeleted, so a category already soft-deleted is found again
        // and deleted a second time, with DeletedOn moved to now.
        var entity = await this.context.CategoryMsts.FindAsync(new object[] { request.Id }, cancellationToken);
        var response = new CategoryMstResponse(request.Id);

        // A missing row is reported as a failed result, not an exception, so callers must check
        // the success flag.
        if (entity is null)
        {
            return new CommandResult<CategoryMstResponse>(false, response, "CategoryMst was not found.");
        }

        // The row is kept and only flagged; the listing query hides it through this flag.
        entity.IsDeleted = true;
        entity.DeletedOn = DateTime.UtcNow;

        this.context.CategoryMsts.Update(entity);
        await this.context.SaveChangesAsync(cancellationToken);
        return new CommandResult<CategoryMstResponse>(true, response, $"Category {entity.Name} deleted.");
    }
}

/// <summary>
/// Ids of zero or below are rejected before the handler runs, so FindAsync is never asked for them.
/// </summary>
public sealed class DeleteCategoryMstCommandValidator : AbstractValidator<DeleteCategoryMstCommand>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DeleteCategoryMstCommandValidator" /> class.
    /// </summary>
    public DeleteCategoryMstCommandValidator()
    {
        this.RuleFor(command => command.Id)
            .GreaterThan(0L);
    }
}
