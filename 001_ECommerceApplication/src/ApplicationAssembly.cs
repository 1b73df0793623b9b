/*
 * Marker type for the application assembly; it has no members.
 */
namespace ECommerce.Application;

public sealed class ApplicationAssembly
{
}
