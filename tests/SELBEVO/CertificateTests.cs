/*
 * The signing component's certificate jobs on the stand-in session: days until expiry through the
 * COM class, the record and status checks that Authorize rests on, and the signature it returns.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using CIA_CSS;
using CSS_User;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using SELBEVO;
using SELBEVO.Core;
using SELBEVO.Crypto;
using SELBEVO.Validation;
using Xunit;

namespace Tests.SELBEVO
{
    /// <summary>
    /// Each test makes its own RecordsFile, so the session that the signing code opens reads the
    /// user and certificate record set up in that test, and disposing it clears the file and the
    /// environment again.
    /// </summary>
    public class CertificateTests
    {
        /// <summary>
        /// Builds a certificate signed with SHA-256 by its own freshly made 1024-bit RSA key, with
        /// the serial parsed as hex and a fixed issuer and subject; extend can add extensions
        /// before signing, and the result holds only the encoded certificate, without its private
        /// key.
        /// </summary>
        internal static X509Certificate2 MakeCert(string serial, DateTime notBefore, DateTime notAfter, Action<X509V3CertificateGenerator> extend = null)
        {
            var keys = new RsaKeyPairGenerator();
            keys.Init(new Org.BouncyCastle.Crypto.KeyGenerationParameters(new SecureRandom(), 1024));
            var pair = keys.GenerateKeyPair();
            var gen = new X509V3CertificateGenerator();
            gen.SetSerialNumber(new BigInteger(serial, 16));
            gen.SetIssuerDN(new X509Name("CN=Test CA,OU=Unit,O=Test Health"));
            gen.SetSubjectDN(new X509Name("CN=Paul Provider"));
            gen.SetNotBefore(notBefore);
            gen.SetNotAfter(notAfter);
            gen.SetPublicKey(pair.Public);
            extend?.Invoke(gen);
            return new X509Certificate2(gen.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private)).GetEncoded());
        }

        /// <summary>
        /// Single throws unless exactly one user carries this ien, and that user must already have
        /// a cert element, because Element returns null when there is none.
        /// </summary>
        private static void StoreRecord(RecordsFile records, string ien, string serial, string thumbprint)
        {
            records.Edit(root =>
            {
                var cert = root.Element("users").Elements("user").Single(u => (string)u.Attribute("ien") == ien).Element("cert");
                cert.SetAttributeValue("serial", serial);
                cert.SetAttributeValue("thumbprint", thumbprint);
            });
        }

        /// <summary>
        /// Wraps the session's CSS_User.User service, which the certificate lookup uses to find the
        /// current user's record.
        /// </summary>
        private static CertificateInfoService InfoService(ICSS_Session session)
        {
            return new CertificateInfoService(session, new User((ICSS_User)session.FindServiceByProgID("CSS_User.User")));
        }

        [Fact]
        public void DaysUntilCertExpiration_CountsServerDaysToTheStoredCertificatesEnd()
        {
            using (var records = new RecordsFile("103"))
            {
                // NotAfter lies 40 days and an hour ahead, so the day count still reads 40 even
                // though some time passes before the check runs.
                var cert = MakeCert("0A0B0C0D01", DateTime.UtcNow.AddDays(-1), DateTime.UtcNow.AddDays(40).AddHours(1));
                StoreRecord(records, "103", cert.SerialNumber, cert.Thumbprint);
                // The certificate goes into the current user's personal store so the lookup by
                // stored serial and thumbprint can find it; the finally block removes it even if
                // the assertion fails.
                var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);
                store.Add(cert);
                try
                {
                    using (var auth = new SecondFactorAuthorization())
                        Assert.Equal("1^40", auth.DaysUntilCertExpiration());
                }
                finally
                {
                    store.Remove(cert);
                    store.Close();
                }
            }
            // User 105 gets no cert record here, so the answer must start with the 0 status and
            // the no-certificate message.
            using (new RecordsFile("105"))
            using (var auth = new SecondFactorAuthorization())
                Assert.StartsWith("0^You do not have a signing certificate assigned.", auth.DaysUntilCertExpiration());
        }

        [Fact]
        public void CertificateRecord_MissingOrMalformed_IsRefused()
        {
            using (var records = new RecordsFile("105"))
            {
                var service = InfoService(new CSS_Server().Session);
                Assert.Throws<NoCertificateAssignedException>(() => service.GetCertificateInfo());

                // A caret inside the serial must make the record count as malformed rather than
                // missing; the type is compared by name.
                records.Edit(root => root.Element("users").Elements("user").Last()
                    .Add(new System.Xml.Linq.XElement("cert", new System.Xml.Linq.XAttribute("serial", "AB^CD"))));
                Assert.Equal("MalformedCredentialDataException", Record.Exception(() => service.GetCertificateInfo()).GetType().Name);
            }
        }

        [Theory]
        [InlineData("valid", null)]
        [InlineData("not in store", "could not be located")]
        [InlineData("tampered", "has been modified")]
        [InlineData("expired", "is expired as of")]
        [InlineData("not yet valid", "will not become active until")]
        [InlineData("revoked", "Certificate revoked by the issuer")]
        public void EvaluateCertificate_ReportsEachFault(string fault, string message)
        {
            using (var records = new RecordsFile("103"))
            {
                var now = DateTime.UtcNow;
                // Each case changes one input: the serial for the revoked case, the validity
                // window for expired and not-yet-valid cases, and the stored thumbprint for
                // tampering.
                var cert = MakeCert(fault == "revoked" ? "7B0D0C0A02" : "5A17C0DE01",
                    fault == "not yet valid" ? now.AddDays(5) : now.AddDays(-5),
                    fault == "expired" ? now.AddDays(-1) : now.AddDays(30));
                // Forty zeros have the length of a hex SHA-1 thumbprint but cannot match the real
                // one, so the record no longer fits the certificate.
                StoreRecord(records, "103", cert.SerialNumber, fault == "tampered" ? new string('0', 40) : cert.Thumbprint);
                var session = new CSS_Server().Session;

                // Passing null in place of the certificate stands for a certificate that the store
                // could not supply.
                var status = CryptoHelper.EvaluateCertificate(fault == "not in store" ? null : cert,
                    InfoService(session).GetCertificateInfo(), new RpmsCertInfoProvider(session));

                // Validate throws a ValidationException that gathers every failure message, so the
                // valid case passes only when nothing is thrown.
                var error = Record.Exception(() => status.Validate());
                if (message == null)
                    Assert.Null(error);
                else
                    Assert.Contains(message, Assert.IsType<ValidationException>(error).AllFailureMessages);
            }
        }

        [Fact]
        public void Sign_GivesASignatureThatVerifiesOverTheReturnedHash()
        {
            using (var csp = new RSACryptoServiceProvider(1024))
            {
                var signature = CryptoHelper.Sign("order 42", csp, "SHA256");

                // Hash is base64 and must equal SHA-256 over the UTF-8 bytes of the signed text.
                var hash = Convert.FromBase64String(signature.Hash);
                Assert.Equal(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("order 42")), hash);
                // VerifyData hashes its input again, so this passes only if the signature was made
                // over the hash bytes treated as data.
                Assert.True(csp.VerifyData(hash, "SHA256", Convert.FromBase64String(signature.SignatureOfHash)));
            }
        }
    }
}
