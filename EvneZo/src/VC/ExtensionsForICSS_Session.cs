/*
 * Adds a session call that returns the server reply as a list of lines.
 */
using System.Collections.Generic;
using System.Linq;
using CIA_CSS;

namespace EvneZo.VC
{
    public static class ExtensionsForICSS_Session
    {
        public static IList<string> CallRpcIList(this ICSS_Session session, string rpc, params object[] args)
        {
            var xml = session.CallRPCList(rpc, args);
            // A null reply becomes an empty array instead of failing; otherwise the lines are
            // copied into an array once.
            if (xml == null) return new string[0];
            return xml.ParseMultilineToEnumerable().ToArray();
        }
    }
}
