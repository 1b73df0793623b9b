/*
 * Loads the active variants of one product and attaches each variant's active option values,
 * returning them as read-only response records. Two queries run without change tracking: variants
 * first, then options filtered by the collected variant ids. Options are grouped by variant in
 * memory and joined back. A validator rejects product ids of zero or below.
 */
using ECommerce.Application.Common;
using ECommerce.Application.Interfaces;
using ECommerce.Application.ProductMst.Response;
using ECommerce.Domain.Entities;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ProductMst.Queries.ProductMst;

public sealed class GetProductVariantsQueryHandler : IRequestHandler<GetProductVariantsQuery, IReadOnlyList<ProductVariantResponse>>
{
    private readonly IApplicationDbContext _context;

    public GetProductVariantsQueryHandler(IApplicationDbContext context) => _context = context;

    public async Task<IReadOnlyList<ProductVariantResponse>> Handle(GetProductVariantsQuery request, CancellationToken cancellationToken)
    {
        var variants = await _context.VariantMsts.AsNoTracking()
            .Where(variant => variant.PrdId == request.ProductId && variant.IsActive)
            .OrderBy(variant => variant.VarId)
            .ToListAsync(cancellationToken);

        var variantIds = variants.Select(variant => variant.VarId).ToArray();
        // Skips the second query when no variants match, so a product with no active variants
        // yields an empty list without querying options.
        var options = variantIds.Length == 0
            ? new List<VariantOptionProjection>()
            : await _context.VariantOptionMsts.AsNoTracking()
                .Where(option => variantIds.Contains(option.VarId) && option.IsActive)
                .OrderBy(option => option.AttributeId)
                .Select(option => new VariantOptionProjection(option.VarId, option.AttributeId, option.OptionValue))
                .ToListAsync(cancellationToken);

        // GroupBy keeps the attribute order from the query within each variant; options for
        // variant 7 with attributes 3 and 1 come out as 1 then 3.
        var optionsByVariant = options
            .GroupBy(option => option.VarId)
            .ToDictionary(group => group.Key, group => (IReadOnlyList<ProductVariantOptionResponse>)group.Select(option => new ProductVariantOptionResponse(option.AttributeId, option.OptionValue)).ToArray());

        // Variants with no active options get an empty array rather than null, and the output
        // keeps the VarId order of the first query.
        return variants.Select(variant => new ProductVariantResponse(
            variant.VarId,
            variant.VarSKU,
            variant.VarName,
            variant.VarPrice,
            variant.VarStockQty,
            variant.VarWeight,
            optionsByVariant.GetValueOrDefault(variant.VarId, Array.Empty<ProductVariantOptionResponse>()))).ToArray();
    }

    private sealed record VariantOptionProjection(long VarId, long AttributeId, string OptionValue);
}

public sealed class GetProductVariantsQueryValidator : AbstractValidator<GetProductVariantsQuery>
{
    public GetProductVariantsQueryValidator()
    {
        RuleFor(query => query.ProductId).GreaterThan(0);
    }
}
