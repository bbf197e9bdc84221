/*
 * The signing contract: CanSign reports an AuthenticationStatus, GenerateSignature returns a
 * Signature, and implementations are disposable.
 */
using SELBEVO.Crypto;
using System;

namespace SELBEVO.Core
{
    public enum AuthenticationStatus
    {
        /// <summary>
        /// Failure is zero, so a default-initialized status counts as failure.
        /// </summary>
        Failure = 0,
        Success = 1,
        UserCanceled = 2,
        Timeout = 3
    }

    public interface ISigningService : IDisposable
    {
        AuthenticationStatus CanSign(object parameter);

        Signature GenerateSignature(string order);

        string CertSerial { get; }

        int DaysUntilCertExpiration();
    }
}
