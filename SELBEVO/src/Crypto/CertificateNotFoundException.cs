/*
 * Signals that the signing certificate could not be found on the user's device. It derives from
 * CertificateValidityException, but none of its constructors sets Status, so Status stays null.
 * The parameterless and inner-exception forms share one default message.
 */
using System;

namespace SELBEVO.Crypto
{
    public class CertificateNotFoundException : CertificateValidityException
    {
        public CertificateNotFoundException() : base("Your signing certificate could not be located. Please insert the device containing your signing certificate and try again.")
        {
        }

        public CertificateNotFoundException(Exception innerException) : base("Your signing certificate could not be located. Please insert the device containing your signing certificate and try again.", innerException)
        {
        }

        public CertificateNotFoundException(string message) : base(message)
        {
        }

        public CertificateNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
