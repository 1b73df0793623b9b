/*
 * MediatR request to delete the address with the given Id; ModifiedBy falls back to 0 when the
 * caller omits it.
 */
using MediatR;
using ECommerce.Application.AddressMst.Response;
using ECommerce.Application.Common;
namespace ECommerce.Application.AddressMst.Commands;


public sealed record DeleteAddressMstCommand(long Id, long ModifiedBy = 0)
    
    
    : IRequest<CommandResult<AddressMstResponse>>;
