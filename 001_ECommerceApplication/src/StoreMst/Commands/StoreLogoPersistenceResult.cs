/*
 * Assembly-internal record pairing a StoreMstInput with a read-only list of new logo path strings.
 */
namespace ECommerce.Application.StoreMst.Commands
{
    internal sealed record StoreLogoPersistenceResult(
        StoreMstInput Store,
        IReadOnlyList<string> NewLogoPaths);
}
