/*
 * Records an audit event by sending its id and parameters, joined by '^' (for example
 * "EPCS32^123^DOE,JOHN"), to the server's audit RPC through the session; the reply is ignored.
 */
using System.Linq;

namespace EvneRix.Services
{
    internal class AuditLog : IAuditLog
    {
        private readonly CIA_CSS.ICSS_Session session;

        public AuditLog(CIA_CSS.ICSS_Session session)
        {
            this.session = session;
        }

        public void Audit(string logId, params string[] parameters)
        {
            session.CallRPCStr("BEHOEP3 AUDTEVTS", string.Join("^", new[] { logId }.Concat(parameters)));
        }
    }
}
