namespace ECommerce.Application.CategoryMst.Commands;

using ECommerce.Application.CategoryMst.Response;
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;

/// <summary>
/// Represents the handler class of the Command.
/// </summary>
public sealed class CreateCategoryMstCommandHandler : IRequestHandler<CreateCategoryMstCommand, CommandResult<CategoryMstResponse>>
{
    /// <summary>
    /// The context.
    /// </summary>
    private IApplicationDbContext context;

    /// <summary>
    /// Initializes a new instance of the <see cref="CreateCategoryMstCommandHandler"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public CreateCategoryMstCommandHandler(IApplicationDbContext context) => this.context = context;

    /// <summary>
    /// Handles the specified request.
    /// </summary>
    /// <param name="request">The request.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The value of the valid create Response model if valid, otherwise the validation inputs are not valid.</returns>
    public async Task<CommandResult<CategoryMstResponse>> Handle(CreateCategoryMstCommand request, CancellationToken cancellationToken)
    {
        // Entity is the command's own object, so after SaveChangesAsync its Id holds the value the
        // store assigned, which the response then returns.
        this.context.CategoryMsts.Add(request.Entity);
        await this.context.SaveChangesAsync(cancellationToken);
        // Only the Id is filled in the response; other fields stay at their defaults, so callers
        // needing the full category must read it again.
        return new CommandResult<CategoryMstResponse>(true, new CategoryMstResponse(request.Entity.Id), "CategoryMst created.");
    }
}

/// <summary>
/// Only null is rejected here; field contents such as Name or Slug reach the database unchecked by
/// this validator.
/// </summary>
public sealed class CreateCategoryMstCommandValidator : AbstractValidator<CreateCategoryMstCommand>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateCategoryMstCommandValidator" /> class.
    /// </summary>
    public CreateCategoryMstCommandValidator()
    {
        this.RuleFor(command => command.Entity)
            .NotNull();
    }
}
