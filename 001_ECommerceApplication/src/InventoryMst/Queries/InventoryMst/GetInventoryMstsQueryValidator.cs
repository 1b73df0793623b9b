/*
 * Declares no rules, so every GetInventoryMstsQuery passes validation.
 */
using FluentValidation;

namespace ECommerce.Application.InventoryMst.Queries.InventoryMst;

public sealed class GetInventoryMstsQueryValidator : AbstractValidator<GetInventoryMstsQuery>
{
}
