/*
 * Signals that the server holds no status entry for a certificate serial. The constructor is
 * private, so instances come only from ForSerial, which puts the serial into the message.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace SELBEVO.Crypto
{
    public class NoCertStatusEntryException : Exception
    {

        private NoCertStatusEntryException(string message) : base(message)
        {
        }

        public static NoCertStatusEntryException ForSerial(string serialNumber)
        {
            return new NoCertStatusEntryException($"No certificate status has been entered for certificate with serial number '{serialNumber}'. Please verify the EPCS Monitoring service is running.");
        }

    }
}
