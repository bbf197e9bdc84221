/*
 * Thrown when the card refuses access after too many wrong PINs; the default message tells the
 * user their certificate is locked.
 */
using System;
using SELBEVO.Common;

namespace SELBEVO.Crypto
{
    public class TokenLockedException : Exception
    {
        public TokenLockedException(string message = Constants.Message.Certificate.TokenLocked) : base(message)
        {
        }
    }
}
