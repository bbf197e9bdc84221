/*
 * Carries a certificate's serial, thumbprint and provider IEN, all of them settable.
 */
namespace SELBEVO.Crypto
{
    public interface ICertificateInfo
    {       
        string Serial { get; set; }
        string Thumbprint { get; set; }
        string ProviderIEN { get; set; }
    }
}
