/*
 * Its fixed Guid gives COM callers a stable identity for authorizing, signing, closing PIN entry
 * and reporting expiry.
 */
using System.Runtime.InteropServices;

namespace SELBEVO
{
    [Guid("b36d9ba3-f619-4fe6-924e-b874f46cc1e6")]
    public interface ISecondFactorAuthorization
    {
        int Authorize();

        string GenerateSignature(string dataToSign);

        void ClosePin();

        string DaysUntilCertExpiration();
    }
}
