/*
 * Reports a failed remote procedure call through the notification service's Error method, naming
 * the call and the server response, and uses a default title when none is given.
 */
using EvneRix.Core;
using System;

namespace EvneRix.Common
{
    static class INotificationServiceExtensions
    {
        public static void RpcError(this INotificationService me, Exception ex, string rpc, string title)
        {
            string response = ex.Message;
            // A leading '0^' is dropped even when nothing follows it, which leaves an empty
            // response line.
            if (response != null && response.StartsWith("0^"))
                response = response.Substring("0^".Length);

            me.Error("Remote Procedure Error:\n\n" + 
                "RPC - " + rpc + "\n" +
                "Response - " + response,
                title ?? "Error in Remote Procedure Call");
        }
    }
}
