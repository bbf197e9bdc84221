/*
 * Collects the results of checking a signing certificate so that ValidatingObject can report them;
 * each checked property carries the user message for its failure. Expired and NotActivatedYet have
 * a {0} slot and name ExpirationDate and ActivationDate, which EvaluateCertificate fills with
 * short date strings. The attribute on Cert carries the device-not-found message.
 */
using System.Security.Cryptography.X509Certificates;

using SELBEVO.Common;
using SELBEVO.Validation;

namespace SELBEVO.Crypto
{
    public class CertificateStatus : ValidatingObject
    {
        [Validation(true, Constants.Message.Certificate.Expired, false, "ExpirationDate")]
        public bool Expired { get; set; }

        [Validation(true, Constants.Message.Certificate.NotYetActive, false, "ActivationDate")]
        public bool NotActivatedYet { get; set; }

        [Validation(true, Constants.Message.Certificate.Tampered, false, null)]
        public bool Tampered { get; set; }

        [Validation(null, Constants.Message.Certificate.NotFound, false, null)]
        public X509Certificate2 Cert { get; set; }

        [Validation(null, Constants.Message.Certificate.ExternalErrorMessage, true, "ServerError")]
        public string ServerError { get; set; }

        public string ExpirationDate { get; set; }
        public string ActivationDate { get; set; }
    }
}
