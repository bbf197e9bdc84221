/*
 * Supplies a sequence of X509Certificate2 objects from its source.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace SELBEVO.Crypto
{
    public interface ICertificateProvider
    {
        IEnumerable<X509Certificate2> GetCertificates();
    }
}
