/*
 * Updates a user's type, email, names and phone, then saves and returns the new details with the
 * type name. The handler first checks that the user exists, that no other user has the email and
 * that the target type is active. Any failed check throws before a field is assigned, so a
 * rejected update saves nothing.
 */
using ECommerce.Application.Users.Response;
using ECommerce.Domain.Entities;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Commands.UserMst;

public sealed class UpdateUserMstCommandHandler : IRequestHandler<Commands.UserMst.UpdateUserMstCommand, UserMstResponse>
{
	private readonly IApplicationDbContext _context;

	public UpdateUserMstCommandHandler(IApplicationDbContext context)
	{
		_context = context;
	}

	public async Task<UserMstResponse> Handle(Commands.UserMst.UpdateUserMstCommand request, CancellationToken cancellationToken)
	{
		// An unknown UserId throws KeyNotFoundException, while the later checks throw
		// InvalidOperationException, so callers can tell the two cases apart.
		var user = await _context.UserMsts.SingleOrDefaultAsync(item => item.UserId == request.UserId, cancellationToken)
			?? throw new KeyNotFoundException("User was not found.");

		// Any other user with the same email blocks the update; the user's own row is excluded so
		// they can keep their current email. The email is checked as it is stored: trimmed and
		// lower-cased.
		string email = request.Email.Trim().ToLowerInvariant();
		if (await _context.UserMsts.AnyAsync(item => item.UserId != request.UserId && item.Email == email, cancellationToken))
			throw new InvalidOperationException("A user with this email already exists.");

		// A type that exists but has IsActive set to false is rejected in the same way as a
		// missing one.
		if (!await _context.UserTypeMsts.AnyAsync(item => item.UserTypeId == request.UserTypeId && item.IsActive, cancellationToken))
			throw new InvalidOperationException("The selected user type does not exist or is inactive.");

		user.UserTypeId = request.UserTypeId;
		user.Email = email;
		user.FirstName = request.FirstName.Trim();
		user.LastName = request.LastName.Trim();
		user.Phone = request.Phone.Trim();
		user.ModifiedBy = request.ModifiedBy;
		user.ModifiedOn = DateTime.UtcNow;

		await _context.SaveChangesAsync(cancellationToken);

		// This runs after saving, and the type was confirmed above, so SingleAsync expects exactly
		// one row.
		var userTypeName = await _context.UserTypeMsts.Where(item => item.UserTypeId == user.UserTypeId).Select(item => item.UserTypeName).SingleAsync(cancellationToken);

		return new UserMstResponse(user.UserId, user.FirstName, user.LastName, user.Email, user.Phone, user.UserTypeId, userTypeName, user.IsActive);
	}
}
