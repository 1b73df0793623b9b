using ECommerce.Application.Common;
using ECommerce.Application.ReviewMst.Response;
using ECommerce.Domain.Entities;
using MediatR;

namespace ECommerce.Application.ReviewMst.Commands;

/// <summary>Adds a new review for a product.</summary>
public sealed record CreateReviewMstCommand(
   ECommerce.Domain.Entities.ReviewMst Entity) : IRequest<CommandResult<ReviewMstResponse>>;
