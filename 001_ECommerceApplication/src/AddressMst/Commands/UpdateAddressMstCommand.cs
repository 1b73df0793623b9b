/*
 * MediatR request pairing the Id of the address to change with its replacement entity; its handler
 * answers with a CommandResult wrapping AddressMstResponse.
 */
using MediatR;
using ECommerce.Application.AddressMst.Response;
using ECommerce.Application.Common;
using ECommerce.Domain.Entities;
namespace ECommerce.Application.AddressMst.Commands;


public sealed record UpdateAddressMstCommand(long Id, ECommerce.Domain.Entities.AddressMst Entity)
    
    
    : IRequest<CommandResult<AddressMstResponse>>;
