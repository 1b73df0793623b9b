/*
 * Returns the distinct option values in use for one attribute, counting only active options that
 * belong to an active variant. The database query joins options to variants on VarId and trims
 * each value. Duplicate removal and sorting then run in memory on the fetched list. The validator
 * requires AttributeId above zero.
 */
using ECommerce.Application.Interfaces;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ProductAttributeMst.Queries.ProductAttributeMst;

public sealed record GetProductAttributeOptionValuesQuery(long AttributeId) : IRequest<IReadOnlyList<string>>;

public sealed class GetProductAttributeOptionValuesQueryValidator
    : AbstractValidator<GetProductAttributeOptionValuesQuery>
{
    public GetProductAttributeOptionValuesQueryValidator() =>
        RuleFor(query => query.AttributeId).GreaterThan(0);
}

public sealed class GetProductAttributeOptionValuesQueryHandler
    : IRequestHandler<GetProductAttributeOptionValuesQuery, IReadOnlyList<string>>
{
    private readonly IApplicationDbContext _context;

    public GetProductAttributeOptionValuesQueryHandler(IApplicationDbContext context) =>
        _context = context;

    public async Task<IReadOnlyList<string>> Handle(
        GetProductAttributeOptionValuesQuery request,
        CancellationToken cancellationToken)
    {
        // The inner join drops options whose variant is missing or inactive; if several variant
        // rows share a VarId, the option yields one value per match.
        var optionValues = await _context.VariantOptionMsts
            .AsNoTracking()
            .Where(option => option.AttributeId == request.AttributeId && option.IsActive)
            .Join(
                _context.VariantMsts.AsNoTracking().Where(variant => variant.IsActive),
                option => option.VarId,
                variant => variant.VarId,
                (option, _) => option.OptionValue.Trim())
            .ToListAsync(cancellationToken);

        // Distinct ignores case, so "Red" and "red" collapse into whichever came first in the
        // fetched list, whose order the query leaves unspecified. The values are then sorted
        // ignoring case, and no matches gives an empty array.
        return optionValues
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .OrderBy(optionValue => optionValue, StringComparer.OrdinalIgnoreCase)
            .ToArray();
    }
}
