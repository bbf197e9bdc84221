/*
 * Thrown when the card refuses access after too many wrong PINs; the default message tells the
 * user their certificate is locked.
 */
using System;

namespace SELBEVO.Crypto
{
    public class TokenLockedException : Exception
    {
        public TokenLockedException(string message = "The maximum number of unsuccessful PIN entry attempts has been exceeded and your signing certificate is locked. Please contact your Credentialing administrator.") : base(message)
        {
        }
    }
}
