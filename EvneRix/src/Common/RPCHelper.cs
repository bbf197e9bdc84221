/*
 * Splits remote procedure call replies into lines and reads a success flag, with optional error
 * text, from a '^'-delimited reply.
 */
using System;

namespace EvneRix.Common
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class RPCHelper
    {
        public static string[] ParseArray(string data, string delimiter = "\r\n")
        {
            // Empty entries are dropped, so blank lines and a trailing delimiter produce no
            // elements.
            return data.Split(new string[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static bool ParseSuccess(string data, out string error)
        {
            error = string.Empty;
            string[] split = data.Split('^');

            // Only the first '^' piece decides success. On failure, a second piece, when present,
            // becomes the error text.
            var succeeded = FilemanBoolean.Parse(split[0]);
            if (succeeded)
                return true;

            if (split.Length > 1)
                error = split[1];
            return false;
        }
    }
}
