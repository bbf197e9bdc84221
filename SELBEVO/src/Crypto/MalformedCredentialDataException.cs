/*
 * Thrown when the server's certificate record is empty or lacks its three fields; the default
 * message asks the user to contact their administrator.
 */
using System;
using SELBEVO.Common;
using System.Security.Cryptography.X509Certificates;

namespace SELBEVO.Crypto
{
    class MalformedCredentialDataException : Exception
    {
        public MalformedCredentialDataException(string message = Constants.Message.Error.MalformedCredentialDataMessage) : base(message)
        {
        }
    }
}
