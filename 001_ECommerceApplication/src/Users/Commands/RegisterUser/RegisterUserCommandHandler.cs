using ECommerce.Application.Interfaces;
using ECommerce.Application.Users.Response;
using ECommerce.Domain.Exceptions.ChildExceptions;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Commands.RegisterUser;

public sealed class RegisterUserCommandHandler(IApplicationDbContext context, IPasswordHasher passwordHasher, IJwtTokenGenerator tokenGenerator) : IRequestHandler<RegisterUserCommand, RegisterUserResponse>
{
    private readonly IApplicationDbContext _context = context;
    private readonly IPasswordHasher _passwordHasher = passwordHasher;
    private readonly IJwtTokenGenerator _tokenGenerator = tokenGenerator;

    public async Task<RegisterUserResponse> Handle(RegisterUserCommand request, CancellationToken cancellationToken)
    {
        // Email is trimmed and lower-cased before both the uniqueness check and the save.
        string email = request.Email.Trim().ToLowerInvariant();
        if (await _context.Users.AnyAsync(item => item.Email == email, cancellationToken))
        {
            // The exception carries the normalized email, not the raw input.
            throw new UserAlreadyExistsException(email);
        }

        // Role is not set here, so the entity's default applies; names are trimmed but keep their
        // case.
        var user = new global::ECommerce.Domain.Entities.User
        {
            Email = email,
            FirstName = request.FirstName.Trim(),
            LastName = request.LastName.Trim(),
            PasswordHash = _passwordHasher.HashPassword(request.Password)
        };
        _context.Users.Add(user);
        // user.Id is read only after this save, and both the token and the response use it.
        await _context.SaveChangesAsync(cancellationToken);

        string token = _tokenGenerator.GenerateJwtToken(user.Id, user.Email, user.Role);
        return new RegisterUserResponse(user.Id, user.Email, user.FirstName, user.LastName, token);
    }
}
