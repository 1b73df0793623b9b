namespace ECommerce.Application.Interfaces
{
    /// <summary>Protects SMTP secrets at rest in <see cref="ECommerce.Domain.Entities.StoreMst"/>. Cleartext without ApiKeys:StoreSmtpProtectKey.</summary>
    public interface IStoreSecretProtector
    {
        /// <summary>
        /// The result is what gets stored. Without the protect key, it is the cleartext secret.
        /// </summary>
        string Protect(string secret);
    }
}
