/*
 * Thrown when the server's certificate record is empty or lacks its three fields; the default
 * message asks the user to contact their administrator.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace SELBEVO.Crypto
{
    class MalformedCredentialDataException : Exception
    {
        public MalformedCredentialDataException(string message = "Your EPCS profile has corrupt or missing certificate information. Please coordinate with your credentialing administrator to fix this issue with your credentials.") : base(message)
        {
        }
    }
}
