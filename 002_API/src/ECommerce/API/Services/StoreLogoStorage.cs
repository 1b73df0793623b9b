using ECommerce.Application.Interfaces;
using FluentValidation;
using FluentValidation.Results;

namespace Ecommerce.Api.Services
{
    /// <summary>Writes store logos sent as image data URLs to the web root's uploads/stores/.</summary>
    public class StoreLogoStorage(IWebHostEnvironment environment) : IStoreLogoStorage
    {
        private const string UrlPrefix = "/uploads/stores/";

        private static readonly Dictionary<string, string> Extensions = new(StringComparer.OrdinalIgnoreCase)
        {
            ["image/png"] = ".png", ["image/jpeg"] = ".jpg", ["image/jpg"] = ".jpg", ["image/gif"] = ".gif",
            ["image/webp"] = ".webp", ["image/svg+xml"] = ".svg"
        };

        private string Folder => Path.Combine(environment.WebRootPath ?? Path.Combine(environment.ContentRootPath, "wwwroot"), "uploads", "stores");

        public async Task<string> SaveDataUrlAsync(string dataUrl, CancellationToken cancellationToken)
        {
            if (!DataUrl.TryDecode(dataUrl, out var mediaType, out var bytes) || !Extensions.TryGetValue(mediaType, out var extension))
            {
                throw new ValidationException([new ValidationFailure("Logo", "The logo is not a valid base64 image data URL.")]);
            }

            Directory.CreateDirectory(Folder);
            var fileName = Guid.NewGuid().ToString("N") + extension;
            await File.WriteAllBytesAsync(Path.Combine(Folder, fileName), bytes, cancellationToken);
            return UrlPrefix + fileName;
        }

        public Task TryDeleteAsync(string imagePath, CancellationToken cancellationToken)
        {
            try
            {
                // Only a bare file name under our own prefix; "", outside links and other paths are ignored.
                var fileName = imagePath?.StartsWith(UrlPrefix, StringComparison.Ordinal) == true ? imagePath[UrlPrefix.Length..] : string.Empty;
                if (fileName.Length > 0 && fileName == Path.GetFileName(fileName) && fileName != "..")
                {
                    File.Delete(Path.Combine(Folder, fileName));
                }
            }
            catch (Exception)
            {
                // A logo that cannot be removed is left behind.
            }

            return Task.CompletedTask;
        }
    }
}
