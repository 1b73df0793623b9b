/*
 * Checks the shape of an update command before the handler runs: positive user and type ids, and a
 * required email, names and phone within the same limits used for creation.
 */
using ECommerce.Application.Users.Response;
using ECommerce.Domain.Entities;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Commands.UserMst;

public sealed class UpdateUserMstCommandValidator : AbstractValidator<Commands.UserMst.UpdateUserMstCommand>
{
	public UpdateUserMstCommandValidator()
	{
		RuleFor(command => command.UserId).GreaterThan(0);
		RuleFor(command => command.UserTypeId).GreaterThan(0);
		// The length is measured on the raw value, before the handler trims and lower-cases it.
		RuleFor(command => command.Email).NotEmpty().EmailAddress().MaximumLength(100);
		RuleFor(command => command.FirstName).NotEmpty().MaximumLength(50);
		RuleFor(command => command.LastName).NotEmpty().MaximumLength(50);
		RuleFor(command => command.Phone).NotEmpty().MaximumLength(25);
	}
}
