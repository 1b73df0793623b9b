/*
 * Soft-deletes a user type: it sets deletion flags and a timestamp on the stored row instead of
 * removing the row. A missing id raises KeyNotFoundException. The validator rejects non-positive
 * ids.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Application.Users.Response;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.Users.Commands.UserTypeMst;

public sealed class DeleteUserTypeMstCommandHandler(IApplicationDbContext context) : IRequestHandler<DeleteUserTypeMstCommand, UserTypeMstResponse>
{
    private readonly IApplicationDbContext _context = context;

    public async Task<UserTypeMstResponse> Handle(DeleteUserTypeMstCommand request, CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync also throws if more than one row matched. A null result becomes
        // KeyNotFoundException.
        var userType = await _context.UserTypeMsts.SingleOrDefaultAsync(item => item.UserTypeId == request.UserTypeId, cancellationToken) ?? throw new KeyNotFoundException("User type was not found.");
        // IsActive is left as it was, so the response still reports the type's prior active state.
        userType.IsDeleted = true;
        userType.DeletedOn = DateTime.UtcNow;
        _context.UserTypeMsts.Update(userType);
        await _context.SaveChangesAsync(cancellationToken);

        return new UserTypeMstResponse(userType.UserTypeId, userType.UserTypeName, userType.IsActive);
    }
}

public sealed class DeleteUserTypeMstCommandValidator : AbstractValidator<DeleteUserTypeMstCommand>
{
    public DeleteUserTypeMstCommandValidator()
    {
        // An id of 0 or below is rejected before any lookup.
        RuleFor(command => command.UserTypeId).GreaterThan(0);
    }
}
