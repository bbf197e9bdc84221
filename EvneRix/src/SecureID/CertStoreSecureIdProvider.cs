/*
 * Lets the user pick a signing certificate from the current user's personal store and turns the
 * choice into a SecureIdentity. RequestSecureIdentity trims the store's collection in place
 * through the base class's Remove helpers, which all go through RemoveWhere and trace each dropped
 * certificate. It filters first by signing key usage, private key, CRL extension and name filters,
 * then by validity dates, and throws SelectionCanceledException when either stage leaves nothing.
 * The rest are sorted latest-expiry first and shown in the system selection dialog. The extension
 * methods reorder a collection in place.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using EvneRix.Common;

namespace EvneRix.SecureID
{
    /// <summary>
    /// Implementation of ISecureIdProvider that gets signing certificates from the user's certificate store.
    /// </summary>
    public class CertStoreSecureIdProvider : SecureIdProviderBase
    {
        protected override X509Certificate2Collection GetAvailableCertificates()
        {
            // StoreName.My with no location opens the current user's personal store, and it is
            // opened read-only.
            var store = new X509Store(StoreName.My);
            store.Open(OpenFlags.ReadOnly);
            return store.Certificates;
        }

        public override SecureIdentity RequestSecureIdentity(IEnumerable<string> subjectContains = null)
        {
            var certificates = GetAvailableCertificates();
            // The non-date filters run first so that an empty result means no usable certificate
            // for the person at all. The date filters run afterwards, so the second exception says
            // that matching certificates exist but none is current.
            RemoveNotUsedForSigning(certificates);         
            RemoveNoPrivateKey(certificates);
            RemoveNoCRL(certificates);
            ApplyFilters(certificates, subjectContains);                   
            if (certificates.Count == 0)
                throw new SelectionCanceledException("No certificates could be found for the specified individual");
            
            RemoveExpired(certificates);
            RemoveNotYetActive(certificates);

            if (certificates.Count == 0)
                throw new SelectionCanceledException("No active certificates could be found for the specified individual");
            // NotAfter descending puts the latest-expiring certificate first in the dialog.
            SetCertificateOrder(certificates);
            
            return SelectFromCertificates(certificates);
        }

        SecureIdentity SelectFromCertificates(X509Certificate2Collection certs)
        {
            try
            {
                // SingleSelection allows at most one pick; an empty result returns null, so
                // callers must handle both null and SelectionCanceledException.
                var selectedCerts = X509Certificate2UI.SelectFromCollection(certs, "Select Certificate", "Please select the certificate you wish to associate with this person",X509SelectionFlag.SingleSelection);
                if (selectedCerts.Count == 0) return null;
                return new SecureIdentity(selectedCerts[0]);
            }
            catch (CryptographicException e) when (e.Message.Contains("Canceled"))
            {
                // A cancel arrives as a CryptographicException whose message contains 'Canceled';
                // it is rethrown as SelectionCanceledException so it reaches callers the same way
                // as the no-certificate cases.
                throw new SelectionCanceledException("Certificate selection was canceled.");
            }            
        }
    }

    /// <summary>
    /// An object that represents a users credentials
    /// </summary>
    public class SecureIdentity
    {
        public string SerialNumber { get; private set; }
        public string Thumbprint { get; private set; }
        public string CRL { get; private set; }
        public string PublicKey { get; private set; }
        public System.DateTime Expiration { get; private set; }
        public string IssuedTo { get; private set; }
        public string Issuer { get; private set; }

        public SecureIdentity(X509Certificate2 cert)
        {
            // The constructor checks again because it can be handed any certificate, not only ones
            // that passed RemoveNoCRL; a missing CRL Distribution Points extension throws.
            var exts = cert.Extensions.Cast<X509Extension>();
            var crlExt = exts.FirstOrDefault(x => x.Oid.Value == "2.5.29.31");
            if (  crlExt == null)
                throw new System.InvalidOperationException("This certificate does not define a Certificate Revocation List extension.\n This is required to verify provider credentials.");
            
            // Format(true) renders the extension as readable multi-line text, which is what CRL
            // holds.
            var crl = new AsnEncodedData(crlExt.Oid, crlExt.RawData).Format(true);

            // Spaces are stripped from the serial and the thumbprint is upper-cased, so stored
            // values have one fixed form.
            this.SerialNumber = cert.SerialNumber.Replace(" ", "");
            // GetExpirationDateString gives local time as text, which is parsed back with the
            // current culture.
            this.Expiration = System.DateTime.Parse(cert.GetExpirationDateString());
            this.Thumbprint = cert.Thumbprint.ToUpper();
            this.CRL = crl;
            // PublicKeyString returns the whole certificate in PEM form, not just its key.
            this.PublicKey = cert.PublicKeyString();
            this.IssuedTo = Util.GetCertIdentifier_CN(cert.Subject);
            this.Issuer = Util.GetCertIdentifier_Issuer(cert.Issuer);
        }
    }

    public static class SecureIDExtensions
    {
        public static string PublicKeyString(this X509Certificate2 cert)
        {
            // Exports the DER certificate, converts it to Base64 broken into 76-character lines,
            // and wraps it in BEGIN and END CERTIFICATE lines.
            var certBytes = cert.Export(X509ContentType.Cert);
            var certAsStr = System.Convert.ToBase64String(certBytes, System.Base64FormattingOptions.InsertLineBreaks);
            return "-----BEGIN CERTIFICATE-----\r\n" + certAsStr + "\r\n-----END CERTIFICATE-----";
        }

        /// <summary>
        /// NotAfter is expressed in local time, so it is compared with local DateTime.Now.
        /// </summary>
        public static bool IsExpired(this X509Certificate2 cert) => System.DateTime.Now > cert.NotAfter;

        public static IEnumerable<X509Certificate2> RemoveWhere(this X509Certificate2Collection certs, System.Func<X509Certificate2, bool> shouldRemove)
        {
            var removedCerts = new List<X509Certificate2>();
            // Walks from the end so RemoveAt never shifts an index not yet visited; with three
            // items where indexes 2 and 0 match, both go and the middle one stays. The removed
            // certificates are returned so callers can log them.
            for (int i = certs.Count - 1; i >= 0; i--)
            {
                var cert = certs[i];
                if ( shouldRemove(cert) )
                {
                    certs.RemoveAt(i);
                    removedCerts.Add(cert);
                }
            }
            return removedCerts;
        }

        public static void OrderBy<TKey>(this X509Certificate2Collection certs, System.Func<X509Certificate2, TKey> orderSelector)
        {
            // Takes a snapshot before Clear and re-adds the items sorted, so the caller's own
            // collection object is reordered. The collection has no generic LINQ OrderBy, so calls
            // on it bind to this method.
            var certsEnum = certs.Cast<X509Certificate2>();
            var copy = certsEnum.ToList();
            certs.Clear();
            copy = copy.OrderBy(orderSelector).ToList();
            foreach (var cert in copy)
                certs.Add(cert);
        }

        public static void OrderByDescending<TKey>(this X509Certificate2Collection certs, System.Func<X509Certificate2, TKey> orderSelector)
        {
            var certsEnum = certs.Cast<X509Certificate2>();
            var copy = certsEnum.ToList();
            certs.Clear();
            copy = copy.OrderByDescending(orderSelector).ToList();
            foreach (var cert in copy)
                certs.Add(cert);
        }

    }

    class SelectionCanceledException : System.Exception
    {
        public SelectionCanceledException(string message):base(message)
        {

        }

    }

    /// <summary>
    /// An ISecureIdentityProvider determines what certificate to use to sign the users identity as provided from the system.
    /// </summary>
    public abstract class SecureIdProviderBase : ISecureIdentityProvider
    {
        protected abstract X509Certificate2Collection GetAvailableCertificates();
        
        public abstract SecureIdentity RequestSecureIdentity(IEnumerable<string> subjectContains = null);

        /// <summary>
        /// Sets the order of the certificates for user presentation.  Default is to order by descending expiration date.
        /// </summary>
        /// <param name="certs"></param>
        protected virtual void SetCertificateOrder(X509Certificate2Collection certs)
        {
            certs.OrderByDescending(x => x.NotAfter);
        }

        /// <summary>
        /// Gets one or more strings that should represent how to compare this certificate with a filtered value set.
        /// Can compare another field for display name or no filters at all.
        /// </summary>
        /// <param name="cert"></param>
        /// <returns></returns>
        protected virtual string GetFilterableValue(X509Certificate2 cert)
        {
            // Joins Subject, FriendlyName and SubjectName.Name with '|' so that one substring test
            // covers all three.
            return  string.Join("|", new[] { cert.Subject, cert.FriendlyName, cert.SubjectName.Name });
        }       

        /// <summary>
        /// Filters out certificates that are not yet active or have a start date/time in the future.
        /// </summary>
        /// <param name="certs"></param>
        protected void RemoveNotYetActive(X509Certificate2Collection certs)
        {
            // A NotBefore later than now means the validity period has not started yet.
            var removed = certs.RemoveWhere(x => x.NotBefore > System.DateTime.Now);
            foreach (var cert in removed)
                Trace.WriteLine($"Removing Certificate '{cert.SerialNumber}' from consideration. " +
                    $"It is post-dated and not yet active", nameof(CertStoreSecureIdProvider));
        }

        /// <summary>
        /// Filter only on expired certificates
        /// </summary>
        /// <param name="certs"></param>
        protected void RemoveExpired(X509Certificate2Collection certs)
        {
            var removed = certs.RemoveWhere(x => x.IsExpired());
            foreach (var cert in removed)
                Trace.WriteLine($"Removing Certificate '{cert.SerialNumber}' from consideration. It is expired", nameof(CertStoreSecureIdProvider));
        }

        protected void RemoveNoPrivateKey(X509Certificate2Collection certs)
        {
            var removed = certs.RemoveWhere(x => !x.HasPrivateKey);
            foreach (var cert in removed)
                Trace.WriteLine($"Removed Certificate '{cert.SerialNumber}' from consideration. It has no private key");
        }

        protected void RemoveNoCRL(X509Certificate2Collection certs)
        {
            // Matches on the same OID (CRL Distribution Points) that SecureIdentity requires, so
            // every certificate kept here can be turned into a SecureIdentity.
            var removed = certs.RemoveWhere(x => !x.Extensions.Cast<X509Extension>().Any(y => y.Oid.Value == "2.5.29.31"));
            foreach (var cert in removed)
                Trace.WriteLine($"Removed Certificate '{cert.SerialNumber}' from consideration. It does not support the CRL extension required for certificate validation.");
        }

        protected void RemoveNotUsedForSigning(X509Certificate2Collection certs)
        {
            // notUsedForSigning returns true for certificates to remove. That is any certificate with
            // no key usage extension, or one missing either DigitalSignature or NonRepudiation, so
            // only certificates with both bits set remain.
            System.Func<X509Certificate2, bool> notUsedForSigning = cert =>
            {
                var keyUsage = (X509KeyUsageExtension)cert.Extensions.Cast<X509Extension>().FirstOrDefault(x => x is X509KeyUsageExtension);
                if ( keyUsage == null)
                    return true;

                var isDigitalSig = (keyUsage.KeyUsages & X509KeyUsageFlags.DigitalSignature) == X509KeyUsageFlags.DigitalSignature;
                var isNonRepudiation = (keyUsage.KeyUsages & X509KeyUsageFlags.NonRepudiation) == X509KeyUsageFlags.NonRepudiation;

                // If it's not a proper key for signing, then it's invalid.
                return !isDigitalSig || !isNonRepudiation;
            };

            var removed = certs.RemoveWhere(notUsedForSigning);            
            foreach (var cert in removed)
                Trace.WriteLine($"Removed Certificate '{cert.SerialNumber}' from consideration. It is not used for secure data signing");            
        }

        protected virtual void ApplyFilters(X509Certificate2Collection certs, IEnumerable<string> filters)
        {
            filters = filters ?? new List<string>();
            // Null or empty filters leave the collection unchanged.
            if (filters.Count() == 0) return;

            var filtersUppercase = filters.Select(x => x.ToUpper());
            string filterLogValue = string.Join("', '", filtersUppercase.ToArray());

            Trace.WriteLine($"Searching for certificates matching filter: '{filterLogValue}'", nameof(CertStoreSecureIdProvider));            
           
            // Every filter must appear somewhere in the upper-cased joined value; with filters
            // 'smith' and 'john', 'CN=John Smith' stays while 'CN=Jane Smith' is removed.
            var removed = certs.RemoveWhere(cert => !filtersUppercase.All(filter => GetFilterableValue(cert).ToUpper().Contains(filter)));

            foreach (var cert in removed)
            {
                Trace.WriteLine($"Removed Certificate '{cert.SerialNumber}' from consideration. Name '{cert.Subject}' does not match filters", nameof(CertStoreSecureIdProvider));                
            }
        }       
    }
}
