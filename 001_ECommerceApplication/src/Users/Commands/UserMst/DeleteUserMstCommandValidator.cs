/*
 * Rejects a delete command whose UserId is zero or negative, before the handler looks the user up.
 */
using ECommerce.Application.Users.Response;
using ECommerce.Domain.Entities;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Commands.UserMst;

public sealed class DeleteUserMstCommandValidator : AbstractValidator<Commands.UserMst.DeleteUserMstCommand>
{
	public DeleteUserMstCommandValidator()
	{
		RuleFor(command => command.UserId).GreaterThan(0);
	}
}
