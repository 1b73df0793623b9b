/*
 * Declares the input rules a user-creation command must pass, such as a well-formed email of at
 * most 100 characters and a password of at least 8 characters.
 */
using ECommerce.Application.Users.Response;
using ECommerce.Domain.Entities;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Commands.UserMst;

public sealed class CreateUserMstCommandValidator : AbstractValidator<Commands.UserMst.CreateUserMstCommand>
{
	public CreateUserMstCommandValidator()
	{
		// Zero or negative ids fail here; these rules do not check that the type exists or is
		// active.
		RuleFor(command => command.UserTypeId).GreaterThan(0);
		RuleFor(command => command.Email).NotEmpty().EmailAddress().MaximumLength(100);
		RuleFor(command => command.Password).NotEmpty().MinimumLength(8);
		RuleFor(command => command.FirstName).NotEmpty().MaximumLength(50);
		RuleFor(command => command.LastName).NotEmpty().MaximumLength(50);
		RuleFor(command => command.Phone).NotEmpty().MaximumLength(25);
	}
}
