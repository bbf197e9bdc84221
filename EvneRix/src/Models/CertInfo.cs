/*
 * Holds the details of a prescriber's signing certificate so that profiles can carry them and
 * compare them. IsUninitialized reports a blank record. Equals and GetHashCode let two records be
 * compared by value rather than by reference.
 */
namespace EvneRix.Models
{
    using System;
    using System.Collections.Generic;

    internal class CertInfo
    {
        public string Serial { get; set; }
        public string Thumbprint { get; set; }
        public string CRL { get; set; }
        public DateTime? Expiration { get; set; }
        public string PublicKey { get; set; }
        public string IssuedTo { get; set; }
        public string Issuer { get; set; }

        public bool IsUninitialized()
        {
            // Only Serial, Thumbprint, CRL and Expiration are checked, so a record holding only a
            // PublicKey, IssuedTo or Issuer still counts as uninitialized.
            return string.IsNullOrEmpty(Serial) && string.IsNullOrEmpty(Thumbprint) && string.IsNullOrEmpty(CRL)
                && !Expiration.HasValue;
        }

        public override bool Equals(object obj)
        {
            CertInfo ci = obj as CertInfo;
            if (ci == null) { return false; }
            // Two records match when Serial, Thumbprint and Expiration all match; CRL, PublicKey
            // and the two names take no part in the comparison.
            return ci.Serial == Serial && ci.Thumbprint == Thumbprint && ci.Expiration == Expiration;
        }

        public override int GetHashCode()
        {
            int code = 128421087;
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Serial);
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Thumbprint);
            code = code * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Expiration);
            return code;
        }
    }
}
