namespace ECommerce.Application.Interfaces
{
    /// <summary>Saves decoded product photos and returns a public URL path.</summary>
    public interface IProductImageStorage
    {
        /// <summary>
        /// Takes a data URL string, not raw bytes. The returned path is what DeleteAsync later
        /// expects.
        /// </summary>
        Task<string> SaveDataUrlAsync(long productId, string dataUrl, CancellationToken cancellationToken);
        Task DeleteAsync(string imagePath, CancellationToken cancellationToken);
        Task TryDeleteAsync(string imagePath, CancellationToken cancellationToken);
    }
}
