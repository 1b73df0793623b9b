/*
 * Requires VarOptionId above zero: 0 or -1 fails, 1 passes.
 */
using FluentValidation;

namespace ECommerce.Application.VariantOptionMst.Queries.VariantOptionMst;

public sealed class GetVariantOptionMstByIdQueryValidator : AbstractValidator<GetVariantOptionMstByIdQuery>
{
    public GetVariantOptionMstByIdQueryValidator()
    {
        RuleFor(command => command.VarOptionId)
            .GreaterThan(0);
    }
}
