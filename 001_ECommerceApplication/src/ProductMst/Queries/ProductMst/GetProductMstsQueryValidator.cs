/*
 * Declares no rules, so every list query passes validation, since the query carries no parameters.
 */
using FluentValidation;
namespace ECommerce.Application.ProductMst.Queries.ProductMst;
public sealed class GetProductMstsQueryValidator : AbstractValidator<GetProductMstsQuery>
{
    public GetProductMstsQueryValidator()
    {
    }
}
