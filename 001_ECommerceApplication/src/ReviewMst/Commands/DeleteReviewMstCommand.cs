/*
 * MediatR request to delete the review with Id, answered with a CommandResult wrapping a
 * ReviewMstResponse; ModifiedBy is 0 unless given.
 */
using ECommerce.Application.Common;
using ECommerce.Application.ReviewMst.Response;
using FluentValidation;
using MediatR;
using ECommerce.Domain.Entities;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.ReviewMst.Commands;

public sealed record DeleteReviewMstCommand(
    long Id,
    long ModifiedBy = 0
) : IRequest<CommandResult<ReviewMstResponse>>;
