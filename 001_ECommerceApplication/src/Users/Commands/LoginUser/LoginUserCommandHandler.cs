using ECommerce.Application.Interfaces;
using ECommerce.Application.Users.Response;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Commands.LoginUser;

public sealed class LoginUserCommandHandler(IApplicationDbContext context, IPasswordHasher passwordHasher, IJwtTokenGenerator tokenGenerator) : IRequestHandler<LoginUserCommand, LoginUserResponse>
{
    private readonly IApplicationDbContext _context = context;
    private readonly IPasswordHasher _passwordHasher = passwordHasher;
    private readonly IJwtTokenGenerator _tokenGenerator = tokenGenerator;

    public async Task<LoginUserResponse> Handle(LoginUserCommand request, CancellationToken cancellationToken)
    {
        // The email is matched as registration stored it; an unknown email and a wrong password
        // get the same answer.
        string email = request.Email.Trim().ToLowerInvariant();
        // SingleOrDefaultAsync throws if two users share the normalized email instead of picking
        // one.
        var user = await _context.Users.AsNoTracking().SingleOrDefaultAsync(item => item.Email == email, cancellationToken);
        if (user is null || !_passwordHasher.VerifyPassword(request.Password, user.PasswordHash))
        {
            // A bad login is an exception, not a response, so callers must catch it to report the
            // failure.
            throw new InvalidOperationException("Invalid email or password.");
        }

        // The token uses the stored email and role, not the request values.
        string token = _tokenGenerator.GenerateJwtToken(user.Id, user.Email, user.Role);
        return new LoginUserResponse(user.Id, user.Email, user.FirstName, user.LastName, token);
    }
}
