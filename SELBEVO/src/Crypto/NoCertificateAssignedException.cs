/*
 * Thrown when the server returns no certificate record for the user; the default message asks them
 * to contact an administrator.
 */
using System;
using SELBEVO.Common;

namespace SELBEVO.Crypto
{
    public class NoCertificateAssignedException : Exception
    {
        public NoCertificateAssignedException(string message = Constants.Message.Certificate.NoCertAssigned) : base(message)
        {
        }
    }
}
