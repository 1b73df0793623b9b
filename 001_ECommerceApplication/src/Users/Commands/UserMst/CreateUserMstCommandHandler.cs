/*
 * Registers a new user account. The email is trimmed and lowercased first, so the uniqueness check
 * and the stored value use the same form. The user type must exist and be active. The password is
 * hashed before the entity is built, and the row is saved. The response is then assembled with the
 * type's name, read in a second query after the save. Duplicate emails and unknown or inactive
 * types are rejected with InvalidOperationException before anything is written.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.Users.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Commands.UserMst;

public sealed class CreateUserMstCommandHandler(IApplicationDbContext context, IPasswordHasher passwordHasher) : IRequestHandler<CreateUserMstCommand, UserMstResponse>
{
    private readonly IApplicationDbContext _context = context;
    private readonly IPasswordHasher _passwordHasher = passwordHasher;

    public async Task<UserMstResponse> Handle(CreateUserMstCommand request, CancellationToken cancellationToken)
    {
        string email = request.Email.Trim().ToLowerInvariant();
        bool emailExists = await _context.UserMsts.AnyAsync(item => item.Email == email, cancellationToken);
        if (emailExists)
        {
            throw new InvalidOperationException("A user with this email already exists.");
        }

        // A type that exists but has IsActive false fails this check the same way as a missing
        // type.
        bool typeExists = await _context.UserTypeMsts.AnyAsync(item => item.UserTypeId == request.UserTypeId && item.IsActive, cancellationToken);
        if (!typeExists)
        {
            throw new InvalidOperationException("The selected user type does not exist or is inactive.");
        }

        // The key is passed as 0, and the response reads user.UserId only after SaveChangesAsync.
        // Created and modified fields both take CreatedBy, and each takes its own UtcNow call.
        var user = new global::ECommerce.Domain.Entities.UserMst(
            userId: 0,
            userTypeId: request.UserTypeId,
            email: email,
            passwordHash: _passwordHasher.HashPassword(request.Password),
            firstName: request.FirstName.Trim(),
            lastName: request.LastName.Trim(),
            phone: request.Phone.Trim(),
            isActive: true,
            createdBy: request.CreatedBy,
            createdOn: DateTime.UtcNow,
            modifiedBy: request.CreatedBy,
            modifiedOn: DateTime.UtcNow);
        _context.UserMsts.Add(user);
        await _context.SaveChangesAsync(cancellationToken);

        // SingleAsync throws if the query returns no row or more than one row, so the type must
        // still match exactly one row at this point.
        string userTypeName = await _context.UserTypeMsts.Where(item => item.UserTypeId == user.UserTypeId).Select(item => item.UserTypeName).SingleAsync(cancellationToken);
        return new UserMstResponse(user.UserId, user.FirstName, user.LastName, user.Email, user.Phone, user.UserTypeId, userTypeName, user.IsActive);
    }
}
