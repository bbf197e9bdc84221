/*
 * Supplies certificate details as an ICertificateInfo object on request.
 */
namespace SELBEVO.Crypto
{
    public interface ICertificateInfoService
    {
        ICertificateInfo GetCertificateInfo();
    }
}
