/*
 * Holds the certificate checks and private-key operations used by the PIN prompt and the signing
 * service. EvaluateCertificate compares the local certificate with the server's clock, record and
 * status. RetrievePinCachedPrivateKey reopens the card's key container with a PIN, and Sign hashes
 * and signs text with that key. ClearCSPPinCache calls CryptoAPI through a nested class to drop
 * the PIN the provider has cached.
 */
using System;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using SELBEVO.Common;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Security;

namespace SELBEVO.Crypto
{
    public static class CryptoHelper
    {
        public static CertificateStatus EvaluateCertificate(X509Certificate2 cert, ICertificateInfo certInfo, IRemoteCertInfoProvider remoteInfoService)
        {
            var status = new CertificateStatus();
            // Server time is fetched even for a null certificate, so a server failure throws
            // before the null check.
            var serverDate = remoteInfoService.GetServerTimeUTC();
            
            status.Cert = cert;

            // With no certificate the status holds only the null Cert, and all flags stay false.
            if (cert == null) return status;
            
            // An empty reply throws NoCertStatusEntryException. A failed status is recorded only
            // through ServerError, which stays null when the status is OK.
            var checkResult = remoteInfoService.GetStatus(cert.SerialNumber);
            status.ServerError = checkResult.ErrorMessage;
            status.ActivationDate = cert.NotBefore.ToShortDateString();
            status.ExpirationDate = cert.NotAfter.ToShortDateString();
            // Both bounds are compared in UTC against the server clock, not the local one.
            status.NotActivatedYet = cert.NotBefore.ToUniversalTime() > serverDate;
            status.Expired = cert.NotAfter.ToUniversalTime() < serverDate;
            // Thumbprint is upper-case hex, and the stored value must match it exactly once spaces
            // are removed; otherwise the certificate is flagged as tampered.
            status.Tampered = cert.Thumbprint.Replace(" ", "") != certInfo.Thumbprint;

            return status;
        }

        public static Signature Sign(string data, RSACryptoServiceProvider csp, string keyAlgorithm)
        {
            // The algorithm name, such as SHA256, picks both the local hash and the one SignData
            // applies.
            var hashAlgo = HashAlgorithm.Create(keyAlgorithm);
            var byteData = Convert.FromBase64String(Convert.ToBase64String(Encoding.UTF8.GetBytes(data)));
            var hash = hashAlgo.ComputeHash(byteData);
            // SignData hashes its input again with the same algorithm before signing, so the
            // signature covers a hash of the computed hash bytes.
            var signedHashValue = csp.SignData(hash, keyAlgorithm);

            string signedHashValueStr = Convert.ToBase64String(signedHashValue);
            string hashStr = Convert.ToBase64String(hash);

            // Both the signature and the locally computed hash are returned as Base64.
            return new Signature(signedHashValueStr, hashStr);
        }

        public static RSACryptoServiceProvider RetrievePinCachedPrivateKey(X509Certificate2 cert, SecureString pin)
        {
            // The cast throws if the certificate's private key is not an RSA CryptoAPI key; this
            // object is used only to read its container details.
            var csp = (RSACryptoServiceProvider)cert.PrivateKey;
            var info = csp.CspKeyContainerInfo;

            // The same provider and container are reopened with the PIN as KeyPassword so the
            // provider does not prompt for it. UseExistingKey makes the open fail rather than
            // create a new key.
            var cspParameters = new CspParameters()
            {
                ProviderName = info.ProviderName,
                KeyContainerName = info.KeyContainerName,
                KeyPassword = pin,
                Flags = CspProviderFlags.UseExistingKey,
                ProviderType = info.ProviderType
            };

            // The caller owns the returned provider and must dispose it.
            return new RSACryptoServiceProvider(cspParameters);
        }

        public static string GetPublicKeyString(X509Certificate2 cert)
        {
            // Exports the whole DER-encoded certificate, not only its public key.
            byte[] certBytes = cert.Export(X509ContentType.Cert);

            // InsertLineBreaks wraps the Base64 at 76 characters, matching the PEM layout that the
            // markers create.
            string pemString = Convert.ToBase64String(certBytes, Base64FormattingOptions.InsertLineBreaks);
            return "-----BEGIN CERTIFICATE-----\r\n" + pemString + "\r\n-----END CERTIFICATE-----";
        }

        public static void ClearCSPPinCache(RSACryptoServiceProvider csp)
        {
            // The success flag from the native call is discarded, so a failed clear is silent.
            WinAPI.ClearPINCache(csp);
        }

        private static class WinAPI
        {
            public const uint PP_KEYEXCHANGE_PIN = 32;
            public const uint PP_SIGNATURE_PIN = 33;

            [DllImport("Advapi32.dll", SetLastError = true)]
            public static extern bool CryptSetProvParam(
                IntPtr hProv,
                uint dwParam,
                IntPtr pvData,
                uint dwFlags
            );

            [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
            public static extern bool CryptAcquireContext(
                ref IntPtr hProv,
                string pszContainer,
                string pszProvider,
                uint dwProvType,
                uint dwFlags
            );

            [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
            public static extern void CryptReleaseContext(
                IntPtr hProv,
                uint dwFlags
            );


            /// <summary>
            /// Acquires a context on the same container and sets the key-exchange and signature PIN
            /// parameters to null to clear them; the second is set only if the first succeeds. The
            /// context is released whenever one was acquired.
            /// </summary>
            public static bool ClearPINCache(RSACryptoServiceProvider key)
            {
                bool result = false;
                var hProv = IntPtr.Zero;

                if (CryptAcquireContext(ref hProv, key.CspKeyContainerInfo.KeyContainerName, key.CspKeyContainerInfo.ProviderName, (uint)key.CspKeyContainerInfo.ProviderType, 0))
                {
                    if (CryptSetProvParam(hProv, PP_KEYEXCHANGE_PIN, IntPtr.Zero, 0) && CryptSetProvParam(hProv, PP_SIGNATURE_PIN, IntPtr.Zero, 0))
                    {
                        result = true;
                    }
                }

                if (hProv != IntPtr.Zero)
                {
                    CryptReleaseContext(hProv, 0);
                    hProv = IntPtr.Zero;
                }

                return result;
            }
        }
    }
}
