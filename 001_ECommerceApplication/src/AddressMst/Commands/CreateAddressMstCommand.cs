/*
 * MediatR request carrying a complete address entity to create; its handler answers with a
 * CommandResult wrapping AddressMstResponse.
 */
using MediatR;
using ECommerce.Application.AddressMst.Response;
using ECommerce.Application.Common;
using ECommerce.Domain.Entities;
namespace ECommerce.Application.AddressMst.Commands;


public sealed record CreateAddressMstCommand(ECommerce.Domain.Entities.AddressMst Entity)
    
    
    : IRequest<CommandResult<AddressMstResponse>>;
