/*
 * Holds what the PIN prompt produces, namely the signing certificate, its PIN and the chosen hash
 * name, so the key can be reopened for each signature. Disposing it clears the provider's PIN
 * cache and then destroys the PIN.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security;

namespace SELBEVO.Crypto
{
    public class CryptoInfo : IDisposable
    {
        readonly X509Certificate2 Cert;
        readonly SecureString Pass;

        public string CertSerial { get { return Cert.SerialNumber; } }

        public string HashAlgorithm { get; set; }

        public CryptoInfo(X509Certificate2 cert, SecureString pass, string hashAlgorithm)
        {
            Cert = cert;
            Pass = pass;
            HashAlgorithm = hashAlgorithm;
        }

        public RSACryptoServiceProvider GetPrivateKey()
        {
            // Returns a new provider on each call; the caller disposes it.
            return CryptoHelper.RetrievePinCachedPrivateKey(Cert, Pass);
        }

        public void Dispose()
        {
            try
            {
                // The key is opened before the PIN is disposed because opening it needs the PIN.
                using (var key = GetPrivateKey())
                {
                    CryptoHelper.ClearCSPPinCache(key);
                }

                Pass.Dispose();
            }
            catch (Exception ex)
            {
                // Failures are traced and never rethrown; with a debugger attached, execution
                // breaks here.
                System.Diagnostics.Trace.WriteLine($"Error in {nameof(CryptoInfo)}.{nameof(Dispose)} - {ex}");
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
            }
        }
    }
}
