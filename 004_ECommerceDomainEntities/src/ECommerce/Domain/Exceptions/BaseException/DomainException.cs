namespace ECommerce.Domain.Exceptions.BaseException;

/// <summary>
/// Base of the domain's own exceptions: a rule of the domain refused the request.
/// </summary>
public abstract class DomainException : Exception
{
    protected DomainException(string message)
        : base(message) { }
}
