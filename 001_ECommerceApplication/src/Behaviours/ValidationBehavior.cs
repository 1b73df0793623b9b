/*
 * Runs as a MediatR pipeline step before the request's handler. Every validator registered for the
 * request type checks it, and all their errors are gathered into one list. Any error throws a
 * ValidationException instead of calling next. With no validators the list stays empty and the
 * request passes through.
 */
using FluentValidation;
using MediatR;

namespace ECommerce.Application.Behaviours
{
    public class ValidationBehavior<TRequest, TResponse> 
    : IPipelineBehavior<TRequest, TResponse>
    where TRequest : IRequest<TResponse>
{
    private readonly IEnumerable<IValidator<TRequest>> _validators;

    public ValidationBehavior(IEnumerable<IValidator<TRequest>> validators)
    {
        _validators = validators;
    }

    public async Task<TResponse> Handle(
        TRequest request,
        RequestHandlerDelegate<TResponse> next,
        CancellationToken cancellationToken)
    {
        var context = new ValidationContext<TRequest>(request);

        var failures = _validators
            .Select(v => v.Validate(context))
            .SelectMany(result => result.Errors)
            .Where(f => f != null)
            .ToList();

        if (failures.Count != 0)
        {
            throw new FluentValidation.ValidationException(failures);
        }

        return await next();
    }
}
}
