using System.Text.RegularExpressions;
using ECommerce.Application.Interfaces;
using FluentValidation;
using FluentValidation.Results;

namespace Ecommerce.Api.Services
{
    /// <summary>
    /// Writes product photos sent as data URLs to wwwroot/uploads/products/{productId}/ and answers
    /// with the public path under which UseStaticFiles serves them.
    /// </summary>
    public class ProductImageStorage : IProductImageStorage
    {
        private const string PublicFolder = "/uploads/products/";

        private static readonly Regex ImageType = new("^image/([a-z0-9]+)$", RegexOptions.IgnoreCase);

        private readonly string _webRoot;

        public ProductImageStorage(IWebHostEnvironment environment) =>
            _webRoot = environment.WebRootPath ?? Path.Combine(environment.ContentRootPath, "wwwroot");

        public async Task<string> SaveDataUrlAsync(long productId, string dataUrl, CancellationToken cancellationToken)
        {
            var match = DataUrl.TryDecode(dataUrl, out var mediaType, out var bytes) ? ImageType.Match(mediaType) : Match.Empty;
            if (!match.Success)
            {
                throw new ValidationException([new ValidationFailure("Images", "A product image must be a data:image/<type>;base64, value.")]);
            }

            var imagePath = $"{PublicFolder}{productId}/{Guid.NewGuid():N}.{match.Groups[1].Value.ToLowerInvariant()}";
            var file = ToFile(imagePath)!;
            Directory.CreateDirectory(Path.GetDirectoryName(file)!);
            await File.WriteAllBytesAsync(file, bytes, cancellationToken);
            return imagePath;
        }

        public Task DeleteAsync(string imagePath, CancellationToken cancellationToken)
        {
            File.Delete(ToFile(imagePath) ?? throw new ArgumentException("The path is not a stored product image.", nameof(imagePath)));
            return Task.CompletedTask;
        }

        public async Task TryDeleteAsync(string imagePath, CancellationToken cancellationToken)
        {
            try
            {
                if (ToFile(imagePath) is not null)
                {
                    await DeleteAsync(imagePath, cancellationToken);
                }
            }
            catch (Exception)
            {
                // A file that cannot be removed stays behind; the caller's work is not undone.
            }
        }

        // Only paths this storage hands out map to a file under the web root.
        private string? ToFile(string? imagePath) =>
            imagePath is not null && imagePath.StartsWith(PublicFolder, StringComparison.Ordinal) && !imagePath.Contains("..")
                ? Path.Combine(_webRoot, imagePath.TrimStart('/'))
                : null;
    }
}
