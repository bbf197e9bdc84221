/*
 * Parses the server's certificate status reply into an OK flag and an error message.
 */
using System;

namespace SELBEVO.Crypto
{
    public class RevocationStatus
    {
        public bool StatusOK { get; private set; }
        public string ErrorMessage { get; private set; }

        public static RevocationStatus Parse(string StatusData)
        {
            var result = new RevocationStatus();
            // A reply starting with 1 is OK. Otherwise the second caret-separated field is the
            // error, so "0^Revoked" gives "Revoked" and a reply with no caret throws.
            result.StatusOK = StatusData.StartsWith("1");

            if (!result.StatusOK)
            {
                var parts = StatusData.Split('^');
                result.ErrorMessage = parts[1];
            }

            return result;
        }
    }
}
