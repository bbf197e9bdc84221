/*
 * Implements the signing service. CanSign shows the PIN prompt modally and keeps the CryptoInfo it
 * returns, GenerateSignature signs order text with that stored credential, and Dispose clears its
 * PIN cache. Errors from building or running the prompt become user notifications and an
 * AuthenticationStatus rather than being thrown. DaysUntilCertExpiration looks the certificate up
 * afresh from the server record and the store.
 */
using System;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using SELBEVO.Common;
using SELBEVO.UI;

namespace SELBEVO.Crypto
{
    class CryptoSignatureProvider : Core.ISigningService, IDisposable
    {
        readonly INotificationService NotificationService;
        readonly ICertificateProvider CertProvider;
        readonly IRemoteCertInfoProvider RemoteCertInfoProvider;
        readonly ICertificateInfoService CertInfoService;
        const int ExpirationWarningThreshold = 60;

        CryptoInfo ActiveCryptoInfo;

        /// <summary>
        /// Null until CanSign succeeds and again after Dispose.
        /// </summary>
        public string CertSerial { get { return ActiveCryptoInfo?.CertSerial; } }

        public CryptoSignatureProvider(ICertificateInfoService CertInfoService, INotificationService NotificationService, ICertificateProvider CertProvider, IRemoteCertInfoProvider RevocationService)
        {
            this.CertInfoService = CertInfoService;
            this.NotificationService = NotificationService;
            this.CertProvider = CertProvider;
            this.RemoteCertInfoProvider = RevocationService;
        }

        public Core.AuthenticationStatus CanSign(object parameter)
        {
            bool callbackCalled = false;

            var pinView = new PinInput.PinInputView();
            // A null result closes the view, marks the callback as called and clears any credential
            // stored by an earlier call.
            var onCloseDelegate = new CloseCallback<CryptoInfo>(x => { callbackCalled = true; pinView.Close(); ActiveCryptoInfo = x; });

            try
            {
                // The view model validates the certificate in its constructor, so validation
                // failures reach the catch blocks before the dialog is shown.
                var vm = new PinInput.PinInputViewModel(
                    onCloseDelegate,
                    CertInfoService, CertProvider, RemoteCertInfoProvider, NotificationService);

                pinView.DataContext = vm;
                pinView.ShowDialog();
                // A window closed by its timer gives Timeout through the handler below.
                if (pinView.TimedOut) throw new TimeoutException();

                // Closing the window any other way skips the callback and counts as a cancel.
                return (ActiveCryptoInfo != null && callbackCalled) ? Core.AuthenticationStatus.Success : Core.AuthenticationStatus.UserCanceled;
            }
            catch (SELBEVO.Validation.ValidationException ve)
            {
                NotificationService.Notify(ve.AllFailureMessages, "Cannot proceed with 2FA authorization", NotificationType.Warning);
                return Core.AuthenticationStatus.Failure;
            }
            catch (Exception ex) when (ex is TimeoutException || (ex is System.Reflection.TargetInvocationException && ex.InnerException is TimeoutException))
            {
                // A timeout may arrive directly or wrapped in a TargetInvocationException; both
                // give Timeout.
                NotificationService.Notify(Constants.Message.Error.PinEntryTimeout, "PIN Prompt Expired", NotificationType.Warning);
                return Core.AuthenticationStatus.Timeout;
            }
            catch (Exception ex)
            {
                var innermost = ex;
                while (innermost.InnerException != null) innermost = innermost.InnerException;

                // Shows every message in the exception chain, innermost first, followed by the
                // innermost stack trace.
                NotificationService.Notify("Error checking user's digital signature certificate:\n" + Util.UnwindMessages(ex) + "\n\n" + innermost.StackTrace, "Error", NotificationType.Error);
                return Core.AuthenticationStatus.Failure;
            }
            finally
            {
                

                // Closes the view if it is still loaded after an error.
                if (pinView != null && pinView.IsLoaded) pinView.Close();
            }
        }

        X509Certificate2 GetProviderCert(string serialNumber)
        {
            var certs = CertProvider.GetCertificates();
            // Exact string match on the serial; returns null when the store does not hold it.
            return certs.FirstOrDefault(x => x.SerialNumber == serialNumber);
        }

        public Crypto.Signature GenerateSignature(string order)
        {
            // Signing needs the credential stored by a successful CanSign.
            if (ActiveCryptoInfo == null) throw new InvalidOperationException("Cannot sign order: function 'CanSign' did not complete successfully.");

            // A fresh key object is opened for each order and disposed after signing.
            using (var csp = ActiveCryptoInfo.GetPrivateKey())
            {
                return CryptoHelper.Sign(order, csp, ActiveCryptoInfo.HashAlgorithm);
            }
        }

        public int DaysUntilCertExpiration()
        {
            var baseDate = RemoteCertInfoProvider.GetServerTimeUTC();

            var certInfo = CertInfoService.GetCertificateInfo();
            if (string.IsNullOrEmpty(certInfo.Serial)) throw new CertificateNotFoundException("Certificate serial was not defined--cannot locate certificate to determine number of days until expiration");
            var cert = GetProviderCert(certInfo.Serial);
            if (cert == null) throw new CertificateNotFoundException();

            // Truncates toward zero against server time: 45.7 days gives 45, and half a day past
            // expiry gives 0.
            return (int)(cert.NotAfter.ToUniversalTime() - baseDate).TotalDays;
        }

        public void Dispose()
        {
            try
            {
                // Errors are swallowed so disposal never throws.
                ActiveCryptoInfo?.Dispose();
                ActiveCryptoInfo = null;
            }
            catch { }
        }
    }
}
