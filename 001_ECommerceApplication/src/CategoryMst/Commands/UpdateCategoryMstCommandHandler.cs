namespace ECommerce.Application.CategoryMst.Commands;

using ECommerce.Application.CategoryMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;

/// <summary>
/// Represents the handler class of the Command.
/// </summary>
public sealed class UpdateCategoryMstCommandHandler : IRequestHandler<UpdateCategoryMstCommand, CommandResult<CategoryMstResponse>>
{
    /// <summary>
    /// The context.
    /// </summary>
    private IApplicationDbContext context;

    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateCategoryMstCommandHandler"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public UpdateCategoryMstCommandHandler(IApplicationDbContext context) => this.context = context;

    /// <summary>
    /// Handles the specified request.
    /// </summary>
    /// <param name="request">The request.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The value of the valid update Response model if valid, otherwise the validation inputs are not valid.</returns>
    public async Task<CommandResult<CategoryMstResponse>> Handle(UpdateCategoryMstCommand request, CancellationToken cancellationToken)
    {
        // As in delete, soft-deleted rows are still found here and can be updated.
        var entity = await this.context.CategoryMsts.FindAsync(new object[] { request.Id }, cancellationToken);
        var response = new CategoryMstResponse(request.Id);
        // FindAsync looks up by this same key, so the Id comparison only guards the not-found path
        // in practice.
        if (entity is null || entity.Id != request.Id)
        {
            return new CommandResult<CategoryMstResponse>(false, response, "CategoryMst was not found.");
        }

        // Only these fields are copied; the deletion fields in request.Entity are ignored, and
        // request.Entity.Id plays no part since the key comes from request.Id.
        entity.Name = request.Entity.Name;
        entity.Slug = request.Entity.Slug;
        entity.Description = request.Entity.Description;
        entity.ParentId = request.Entity.ParentId;
        entity.IsActive = request.Entity.IsActive;
        entity.ImagePath = request.Entity.ImagePath;
        entity.SortOrder = request.Entity.SortOrder;
        entity.ModifiedOn = DateTime.UtcNow;

        this.context.CategoryMsts.Update(entity);
        await this.context.SaveChangesAsync(cancellationToken);
        return new CommandResult<CategoryMstResponse>(true, response, "CategoryMst updated.");
    }
}

/// <summary>
/// Entity must be present because the handler reads its fields without a null check.
/// </summary>
public sealed class UpdateCategoryMstCommandValidator : AbstractValidator<UpdateCategoryMstCommand>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateCategoryMstCommandValidator" /> class.
    /// </summary>
    public UpdateCategoryMstCommandValidator()
    {
        this.RuleFor(command => command.Id)
            .GreaterThan(0L);
        this.RuleFor(command => command.Entity)
            .NotNull();
    }
}
