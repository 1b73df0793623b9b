/*
 * Asks to soft-delete a category by Id, which must exceed zero.
 */
using MediatR;

namespace ECommerce.Application.CategoryMst.Commands;

public sealed record DeleteCategoryMstCommand(long Id, long ModifiedBy = 0) : IRequest<Common.CommandResult<CategoryMst.Response.CategoryMstResponse>>;
