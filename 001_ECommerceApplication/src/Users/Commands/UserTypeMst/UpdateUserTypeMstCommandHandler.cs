/*
 * Renames a user type and sets its active flag. The existing row is loaded first, then the new
 * trimmed name is checked against every other type's name, and only then are the fields and audit
 * data changed and saved.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.Users.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Commands.UserTypeMst;

public sealed class UpdateUserTypeMstCommandHandler(IApplicationDbContext context) : IRequestHandler<UpdateUserTypeMstCommand, UserTypeMstResponse>
{
    private readonly IApplicationDbContext _context = context;

    public async Task<UserTypeMstResponse> Handle(UpdateUserTypeMstCommand request, CancellationToken cancellationToken)
    {
        // Loading first means a missing id raises KeyNotFoundException before any name conflict is
        // reported.
        var userType = await _context.UserTypeMsts.SingleOrDefaultAsync(item => item.UserTypeId == request.UserTypeId, cancellationToken) ?? throw new KeyNotFoundException("User type was not found.");
        string name = request.UserTypeName.Trim();
        // The row being edited is excluded from the check. Renaming type 3 from "Admin" to " Admin
        // " trims to "Admin", matches only itself, and is allowed.
        bool exists = await _context.UserTypeMsts.AnyAsync(item => item.UserTypeId != request.UserTypeId && item.UserTypeName == name, cancellationToken);
        if (exists)
        {
            throw new InvalidOperationException("A user type with this name already exists.");
        }

        userType.UserTypeName = name;
        userType.IsActive = request.IsActive;
        userType.ModifiedBy = request.ModifiedBy;
        userType.ModifiedOn = DateTime.UtcNow;
        // There is no Update call here. The changes made to the entity loaded above are what
        // SaveChangesAsync persists.
        await _context.SaveChangesAsync(cancellationToken);

        return new UserTypeMstResponse(userType.UserTypeId, userType.UserTypeName, userType.IsActive);
    }
}

public sealed class UpdateUserTypeMstCommandValidator : AbstractValidator<UpdateUserTypeMstCommand>
{
    public UpdateUserTypeMstCommandValidator()
    {
        RuleFor(command => command.UserTypeId).GreaterThan(0);
        // The same name bounds as on creation apply, and they are checked on the untrimmed input.
        RuleFor(command => command.UserTypeName).NotEmpty().MaximumLength(100);
    }
}
