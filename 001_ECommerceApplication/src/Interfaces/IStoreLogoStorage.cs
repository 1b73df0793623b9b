namespace ECommerce.Application.Interfaces
{
    /// <summary>Saves decoded store logos under wwwroot and returns a public URL path to store in StoreMst.Logo.</summary>
    public interface IStoreLogoStorage
    {
        /// <summary>
        /// No store id is passed, so the returned path alone identifies the file for
        /// TryDeleteAsync.
        /// </summary>
        Task<string> SaveDataUrlAsync(string dataUrl, CancellationToken cancellationToken);
        Task TryDeleteAsync(string imagePath, CancellationToken cancellationToken);
    }
}
