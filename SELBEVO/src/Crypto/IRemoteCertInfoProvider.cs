/*
 * Asks a server for a serial's revocation status and for its time.
 */
using System;

namespace SELBEVO.Crypto
{
    public interface IRemoteCertInfoProvider
    {
        RevocationStatus GetStatus(string serialNumber);
        DateTime GetServerTimeUTC();

        DateTime GetServerTime();
    }
}
