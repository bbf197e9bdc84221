/*
 * Answers certificate-status and time queries by calling server RPCs through the session.
 */
using System;

using CIA_CSS;
using SELBEVO.Common;

namespace SELBEVO.Crypto
{
    public class RpmsCertInfoProvider : IRemoteCertInfoProvider
    {
        ICSS_Session session;

        public RpmsCertInfoProvider(ICSS_Session session)
        {
            this.session = session;
        }

        public RevocationStatus GetStatus(string serialNumber)
        {
            var result = session.CallRPCStr(Constants.RPC.CertStatus, serialNumber);
            // An empty reply means no status was entered for this serial and is treated as an
            // error, not as an OK status.
            if (string.IsNullOrEmpty(result)) throw NoCertStatusEntryException.ForSerial(serialNumber);
            
            return RevocationStatus.Parse(result);
        }

        public DateTime GetServerTimeUTC()
        {
            var result = session.CallRPCStr(Constants.RPC.ServerTimeUTC, null);
            // Parsed with the current culture; EvaluateCertificate and DaysUntilCertExpiration
            // treat the result as UTC.
            return DateTime.Parse(result);
        }

        public DateTime GetServerTime()
        {
            return session.HostDateTime;
        }
    }
}
