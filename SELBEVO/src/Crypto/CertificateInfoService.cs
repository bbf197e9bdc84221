/*
 * Fetches the signed-in user's certificate record from the server by the user's IEN and parses it.
 */
using System;
using System.Security.Cryptography.X509Certificates;

using CIA_CSS;
using SELBEVO.Common;
using SELBEVO.Core;

namespace SELBEVO.Crypto
{
    public class CertificateInfoService : ICertificateInfoService
    {
        readonly ICSS_Session session;
        readonly IUser user;

        public CertificateInfoService(ICSS_Session session, IUser user)
        {
            this.session = session;
            this.user = user;
        }

        public ICertificateInfo GetCertificateInfo()
        {
            string data = session.CallRPCText(Constants.RPC.GetCertInfo, user.IEN)?.Trim();

            // Only a null reply means no certificate is assigned; an empty or whitespace reply
            // trims to empty and is rejected by Parse as malformed.
            if (data == null) throw new NoCertificateAssignedException();

            return CertificateInfo.Parse(data, user.IEN);
        }
    }
}
