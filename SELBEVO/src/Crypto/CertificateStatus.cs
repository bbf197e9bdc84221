/*
 * Collects the results of checking a signing certificate so that ValidatingObject can report them;
 * each checked property carries the user message for its failure. Expired and NotActivatedYet have
 * a {0} slot and name ExpirationDate and ActivationDate, which EvaluateCertificate fills with
 * short date strings. The attribute on Cert carries the device-not-found message.
 */
using System.Security.Cryptography.X509Certificates;

using SELBEVO.Validation;

namespace SELBEVO.Crypto
{
    public class CertificateStatus : ValidatingObject
    {
        [Validation(true, "Your signing certificate is expired as of {0}. Please contact your Credentialing administrator.", false, "ExpirationDate")]
        public bool Expired { get; set; }

        [Validation(true, "Your signing certificate will not become active until {0}. Please contact your Credentialing administrator.", false, "ActivationDate")]
        public bool NotActivatedYet { get; set; }

        [Validation(true, "Your signing certificate has been modified and is no longer valid. Please contact your Credentialing administrator.", false, null)]
        public bool Tampered { get; set; }

        [Validation(null, "Your signing certificate could not be located. Please insert the device containing your signing certificate and try again.", false, null)]
        public X509Certificate2 Cert { get; set; }

        [Validation(null, "{0}", true, "ServerError")]
        public string ServerError { get; set; }

        public string ExpirationDate { get; set; }
        public string ActivationDate { get; set; }
    }
}
