/*
 * Signals that the signing certificate could not be found on the user's device. It derives from
 * CertificateValidityException, but none of its constructors sets Status, so Status stays null.
 * The parameterless and inner-exception forms share one default message.
 */
using System;
using SELBEVO.Common;

namespace SELBEVO.Crypto
{
    public class CertificateNotFoundException : CertificateValidityException
    {
        public CertificateNotFoundException() : base(Constants.Message.Certificate.NotFound)
        {
        }

        public CertificateNotFoundException(Exception innerException) : base(Constants.Message.Certificate.NotFound, innerException)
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
