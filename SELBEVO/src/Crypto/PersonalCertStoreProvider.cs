/*
 * Lists the certificates in the current user's personal store, opened read-only; each one is cast
 * as the caller enumerates the result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace SELBEVO.Crypto
{
    public class PersonalCertStoreProvider : ICertificateProvider
    {
        public IEnumerable<X509Certificate2> GetCertificates()
        {
            var store = new X509Store(StoreName.My);

            store.Open(OpenFlags.ReadOnly);

            return store.Certificates.Cast<X509Certificate2>();
        }
    }
}
