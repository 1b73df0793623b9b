/*
 * Asks MediatR for a read-only list of CouponMstResponse; the record carries no filter or paging
 * values.
 */
using ECommerce.Application.CouponMst.Response;
using ECommerce.Application.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace ECommerce.Application.CouponMst.Queries.CouponMst;

public sealed record GetCouponMstsQuery : IRequest<IReadOnlyList<CouponMstResponse>>;
