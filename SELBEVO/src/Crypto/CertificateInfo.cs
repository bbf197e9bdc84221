/*
 * Holds the server's certificate record for a provider: serial, thumbprint and expiration text.
 */
using System;

using System.Security.Cryptography.X509Certificates;

namespace SELBEVO.Crypto
{
    public class CertificateInfo : ICertificateInfo
    {
        public string Serial { get; set; }

        public string Thumbprint { get; set; }

        public string ExpirationFileman { get; set; }

        public string ProviderIEN { get; set; }

        public static CertificateInfo Parse(string data, string providerIen)
        {
            if (string.IsNullOrEmpty(data)) throw new MalformedCredentialDataException();

            var parts = data.Split('^');
            // Exactly three caret-separated fields are required, in the order serial, thumbprint,
            // expiration: "A^B^C" parses, while "A^B" or "A^B^C^D" throws.
            if (parts.Length != 3) throw new MalformedCredentialDataException();

            return new CertificateInfo()
            {
                Serial = parts[0],
                Thumbprint = parts[1],
                ExpirationFileman = parts[2],
                ProviderIEN = providerIen
            };
        }
    }
}
