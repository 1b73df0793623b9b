/*
 * Requires a positive InventoryId on lookup queries, so 0 or any negative id fails validation.
 */
using FluentValidation;

namespace ECommerce.Application.InventoryMst.Queries.InventoryMst;

public sealed class GetInventoryMstByIdQueryValidator : AbstractValidator<GetInventoryMstByIdQuery>
{
    public GetInventoryMstByIdQueryValidator()
    {
        RuleFor(command => command.InventoryId).GreaterThan(0);
    }
}
