/*
 * Deactivates a user instead of deleting the row. It loads the user with its type, clears
 * IsActive, records who changed it and when, saves, and returns the user's details.
 */
using ECommerce.Application.Users.Response;
using ECommerce.Domain.Entities;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Commands.UserMst;

public sealed class DeleteUserMstCommandHandler : IRequestHandler<Commands.UserMst.DeleteUserMstCommand, UserMstResponse>
{
	private readonly IApplicationDbContext _context;

	public DeleteUserMstCommandHandler(IApplicationDbContext context)
	{
		_context = context;
	}

	public async Task<UserMstResponse> Handle(Commands.UserMst.DeleteUserMstCommand request, CancellationToken cancellationToken)
	{
		// UserType is loaded with the user so the response can carry the type name without a
		// second query. An unknown id throws KeyNotFoundException before any field changes.
		var user = await _context.UserMsts
			.Include(item => item.UserType)
			.SingleOrDefaultAsync(item => item.UserId == request.UserId, cancellationToken)
			?? throw new KeyNotFoundException("User was not found.");

		user.IsActive = false;
		user.ModifiedBy = request.ModifiedBy;
		user.ModifiedOn = DateTime.UtcNow;

		await _context.SaveChangesAsync(cancellationToken);

		return new UserMstResponse(user.UserId, user.FirstName, user.LastName, user.Email, user.Phone, user.UserTypeId, user.UserType?.UserTypeName ?? string.Empty, user.IsActive);
	}
}
