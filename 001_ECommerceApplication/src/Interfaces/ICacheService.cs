/*
 * Declares an async keyed cache of reference-type values; GetAsync may yield null, and SetAsync
 * takes an optional expiration.
 */
namespace ECommerce.Application.Interfaces
{
    public interface ICacheService
    {
        Task<T?> GetAsync<T>(string Key, CancellationToken cancellationToken = default) where T : class;
        Task SetAsync<T>(string key, T value, TimeSpan? expiration = null, CancellationToken cancellationToken = default) where T : class;
        Task RemoveAsync(string key, CancellationToken cancellationToken = default);
    }
}
