/*
 * MediatR request pairing a review Id with a ReviewMst entity holding the values to apply,
 * answered with a CommandResult wrapping a ReviewMstResponse.
 */
using ECommerce.Application.Common;
using ECommerce.Application.ReviewMst.Response;
using FluentValidation;
using MediatR;
using ECommerce.Domain.Entities;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ReviewMst.Commands;

public sealed record UpdateReviewMstCommand(
    long Id,
    Domain.Entities.ReviewMst Entity
) : IRequest<CommandResult<ReviewMstResponse>>;
