/*
 * Abstract base for exceptions about an unusable signing certificate, optionally carrying the
 * CertificateStatus that led to it. Only the overloads that take a status set Status. The
 * ValidationException overload uses the combined failure messages as its own message and keeps the
 * validation exception as the inner one.
 */
using SELBEVO.Validation;
using System;
using System.Security.Cryptography.X509Certificates;

namespace SELBEVO.Crypto
{
    public abstract class CertificateValidityException : Exception
    {
        public CertificateStatus Status { get; set; }

        public CertificateValidityException() : base()
        {
        }

        public CertificateValidityException(string message) : base(message)
        {
        }

        public CertificateValidityException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CertificateValidityException(CertificateStatus Status, string message) : base(message)
        {
            this.Status = Status;
        }

        public CertificateValidityException(CertificateStatus Status, string message, Exception innerException) : base(message, innerException)
        {
            this.Status = Status;
        }

        public CertificateValidityException(CertificateStatus Status, ValidationException ve) : base(ve.AllFailureMessages, ve)
        {
            this.Status = Status;
        }
    }
}
