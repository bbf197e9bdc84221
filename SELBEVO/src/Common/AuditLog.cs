/*
 * Records an audit event by sending its log identifier to the server's audit RPC through the
 * session; the reply is ignored.
 */
using CIA_CSS;

namespace SELBEVO.Common
{
    class AuditLog : IAuditLog
    {
        readonly ICSS_Session session;

        public AuditLog(ICSS_Session session)
        {
            this.session = session;
        }

        public void Audit(string logId)
        {
            session.CallRPCStr("BEHOEP3 AUDTEVTS", logId);
        }
    }
}
