/*
 * Adds a user type after checking that no stored type already has the same trimmed name. The new
 * type is saved, and its generated id is returned with its name and active flag. The companion
 * validator bounds the name. The handler only trims the name and checks it for duplicates.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.Users.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Commands.UserTypeMst;

public sealed class CreateUserTypeMstCommandHandler(IApplicationDbContext context) : IRequestHandler<CreateUserTypeMstCommand, UserTypeMstResponse>
{
    private readonly IApplicationDbContext _context = context;

    public async Task<UserTypeMstResponse> Handle(CreateUserTypeMstCommand request, CancellationToken cancellationToken)
    {
        // Trimming before the duplicate check means "Admin " and "Admin" count as the same name.
        string name = request.UserTypeName.Trim();
        bool exists = await _context.UserTypeMsts.AnyAsync(item => item.UserTypeName == name, cancellationToken);
        if (exists)
        {
            throw new InvalidOperationException("A user type with this name already exists.");
        }

        // IsActive comes from the request, so a type can be created inactive. Created and modified
        // audit fields start from the same CreatedBy.
        var userType = new global::ECommerce.Domain.Entities.UserTypeMst(
            userTypeId: 0,
            userTypeName: name,
            isActive: request.IsActive,
            createdBy: request.CreatedBy,
            createdOn: DateTime.UtcNow,
            modifiedBy: request.CreatedBy,
            modifiedOn: DateTime.UtcNow);
        _context.UserTypeMsts.Add(userType);
        await _context.SaveChangesAsync(cancellationToken);

        return new UserTypeMstResponse(userType.UserTypeId, userType.UserTypeName, userType.IsActive);
    }
}

public sealed class CreateUserTypeMstCommandValidator : AbstractValidator<CreateUserTypeMstCommand>
{
    public CreateUserTypeMstCommandValidator()
    {
        // NotEmpty rejects null, empty and whitespace-only names. MaximumLength counts the
        // untrimmed text, so 101 characters with padding still fail.
        RuleFor(command => command.UserTypeName).NotEmpty().MaximumLength(100);
    }
}
