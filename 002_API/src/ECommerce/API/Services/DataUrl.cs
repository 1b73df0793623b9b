namespace Ecommerce.Api.Services
{
    /// <summary>Reads a "data:&lt;media type&gt;;base64,&lt;data&gt;" value, as the upload storages receive it.</summary>
    internal static class DataUrl
    {
        /// <summary>False unless the header names a media type and the data is valid, non-empty base64.</summary>
        public static bool TryDecode(string? dataUrl, out string mediaType, out byte[] bytes)
        {
            var comma = dataUrl?.IndexOf(',') ?? -1;
            var header = comma > 5 && dataUrl!.StartsWith("data:", StringComparison.OrdinalIgnoreCase) ? dataUrl[5..comma] : string.Empty;
            mediaType = header.EndsWith(";base64", StringComparison.OrdinalIgnoreCase) ? header[..^7] : string.Empty;
            bytes = new byte[dataUrl?.Length ?? 0];
            if (mediaType.Length == 0 || !Convert.TryFromBase64String(dataUrl![(comma + 1)..], bytes, out var length) || length == 0)
            {
                bytes = [];
                return false;
            }

            bytes = bytes[..length];
            return true;
        }
    }
}
