/*
 * Pairs a category Id with a category entity in one MediatR update request.
 */
using MediatR;

namespace ECommerce.Application.CategoryMst.Commands;

public sealed record UpdateCategoryMstCommand(long Id, Domain.Entities.CategoryMst Entity) : IRequest<Common.CommandResult<CategoryMst.Response.CategoryMstResponse>>;
