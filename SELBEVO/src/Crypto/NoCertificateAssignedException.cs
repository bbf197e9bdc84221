/*
 * Thrown when the server returns no certificate record for the user; the default message asks them
 * to contact an administrator.
 */
using System;

namespace SELBEVO.Crypto
{
    public class NoCertificateAssignedException : Exception
    {
        public NoCertificateAssignedException(string message = "You do not have a signing certificate assigned. Please contact your credentialing administrator for assistance.") : base(message)
        {
        }
    }
}
