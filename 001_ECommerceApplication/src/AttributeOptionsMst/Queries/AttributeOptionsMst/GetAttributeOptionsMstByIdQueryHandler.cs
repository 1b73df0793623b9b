/*
 * Reads one active attribute option by id and returns it only when its parent attribute is also
 * active. Both sets are read with AsNoTracking because the result is projected into a response
 * object and nothing is saved.
 */
using ECommerce.Application.AttributeOptionsMst.Response;
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.AttributeOptionsMst.Queries.AttributeOptionsMst;

public sealed class GetAttributeOptionsMstByIdQueryHandler
    : IRequestHandler<GetAttributeOptionsMstByIdQuery, AttributeOptionsMstResponse>
{
    private readonly IApplicationDbContext _context;

    public GetAttributeOptionsMstByIdQueryHandler(IApplicationDbContext context) => _context = context;

    public Task<AttributeOptionsMstResponse> Handle(GetAttributeOptionsMstByIdQuery request, CancellationToken cancellationToken)
    {
        return _context.AttributeOptionsMsts
            .AsNoTracking()
            .Join(_context.AttributeMsts.AsNoTracking(), option => option.AttributeId, attribute => attribute.AttributeId, (option, attribute) => new { option, attribute })
            .Where(item => item.option.AttOptionId == request.AttOptionId
                && item.option.IsActive
                && item.attribute.IsActive)
            .Select(item => new AttributeOptionsMstResponse(item.option.AttOptionId)
            {
                AttributeId = item.option.AttributeId,
                AttOptionValue = item.option.AttOptionValue,
                Slug = item.option.Slug,
                IsActive = item.option.IsActive
            })
            .SingleOrDefaultAsync(cancellationToken);
    }
}

public sealed class GetAttributeOptionsMstByIdQueryValidator : AbstractValidator<GetAttributeOptionsMstByIdQuery>
{
    public GetAttributeOptionsMstByIdQueryValidator()
    {
        RuleFor(query => query.AttOptionId).GreaterThan(0);
    }
}
