using System.Security.Cryptography;
using System.Text;
using ECommerce.Application.Interfaces;

namespace Ecommerce.Api.Services
{
    /// <summary>
    /// AES with a key derived (SHA-256) from ApiKeys:StoreSmtpProtectKey; the result is base64 of the
    /// random IV followed by the cipher text. Cleartext while the setting is empty.
    /// </summary>
    public class StoreSecretProtector(IConfiguration configuration) : IStoreSecretProtector
    {
        public string Protect(string secret)
        {
            var key = configuration["ApiKeys:StoreSmtpProtectKey"];
            if (string.IsNullOrEmpty(key))
            {
                return secret;
            }

            using var aes = Aes.Create();
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            var iv = RandomNumberGenerator.GetBytes(aes.BlockSize / 8);
            return Convert.ToBase64String([.. iv, .. aes.EncryptCbc(Encoding.UTF8.GetBytes(secret), iv)]);
        }
    }
}
