using FluentValidation;

namespace ECommerce.Application.Users.Commands.RegisterUser;

/// <summary>
/// The email, password and name rules match those of CreateUserMstCommandValidator.
/// </summary>
public sealed class RegisterUserCommandValidator : AbstractValidator<RegisterUserCommand>
{
    public RegisterUserCommandValidator()
    {
        RuleFor(command => command.Email).NotEmpty().EmailAddress().MaximumLength(100);
        RuleFor(command => command.Password).NotEmpty().MinimumLength(8);
        RuleFor(command => command.FirstName).NotEmpty().MaximumLength(50);
        RuleFor(command => command.LastName).NotEmpty().MaximumLength(50);
    }
}
