/*
 * Signals a duplicate user by email, putting that email into the DomainException message.
 */
using ECommerce.Domain.Exceptions.BaseException;

namespace ECommerce.Domain.Exceptions.ChildExceptions;

public class UserAlreadyExistsException : DomainException
{
    public UserAlreadyExistsException(string email)
        : base($"User with email {email} already exists") { }
}
