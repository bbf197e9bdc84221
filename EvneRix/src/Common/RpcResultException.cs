/*
 * Exception for a failed remote procedure call result. A leading '0^' is removed from the message
 * only when text follows it, so '0^Invalid' becomes 'Invalid' while a bare '0^' stays.
 */
using System;

namespace EvneRix.Common
{
    public class RpcResultException : Exception
    {
        public RpcResultException(string message)
            : base(formatMessage(message)) { }

        public RpcResultException(string message, Exception innerException)
            : base(formatMessage(message), innerException) { }

        static string formatMessage(string message)
        {
            if (message.StartsWith("0^") && message.Length > "0^".Length)
                return message.Substring("0^".Length);
            return message;
        }
    }
}
