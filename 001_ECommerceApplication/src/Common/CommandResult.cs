/*
 * Outcome that command handlers return: a success flag, an affected value of type T, and a
 * message.
 */
namespace ECommerce.Application.Common;


public sealed record CommandResult<T>(bool Success, T AffectedIdentifier, string Message);
