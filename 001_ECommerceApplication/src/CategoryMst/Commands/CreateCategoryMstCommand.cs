/*
 * Carries a new category entity to the handler, which saves it.
 */
using MediatR;

namespace ECommerce.Application.CategoryMst.Commands;

public sealed record CreateCategoryMstCommand(Domain.Entities.CategoryMst Entity) : IRequest<Common.CommandResult<CategoryMst.Response.CategoryMstResponse>>;
