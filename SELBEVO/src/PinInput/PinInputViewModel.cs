/*
 * Drives the PIN prompt dialog. On construction it fetches the server's certificate record, finds
 * the matching certificate in the provider's store, validates it and fills the display properties,
 * so a validation failure is thrown before the dialog is shown. When the user submits, a
 * background worker opens the card's key with the PIN and makes a test signature. The completion
 * handler runs on the UI thread. It either passes a CryptoInfo to the close callback or maps the
 * card's error text to a status message, an event or a new exception. UiEnabled is cleared for
 * each attempt and restored afterwards.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using SELBEVO.Common;
using SELBEVO.Crypto;
using SELBEVO.UI;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using CIA_CSS;
using SELBEVO.Validation;
using System.Security;
using System.Windows.Controls;
using SELBEVO.PinInput;

namespace SELBEVO.PinInput
{
    public class PinInputViewModel : ViewModelBase
    {
        readonly CloseCallback<CryptoInfo> CloseCallback;
        readonly ICertificateInfo certInfo;
        readonly ICertificateInfoService CertInfoService;
        readonly ICertificateProvider CertProvider;
        readonly IRemoteCertInfoProvider RevocationService;
        readonly INotificationService NotificationService;
        /// <summary>
        /// Number of days before NotAfter at which the expiry warning appears; the constructor
        /// replaces it when a threshold is passed in.
        /// </summary>
        readonly int ExpirationWarningThreshold = 30;

        const string DefaultStatus = "Please enter your PIN";
        BackgroundWorker validateTokenBW;
        /// <summary>
        /// Set only after validation has succeeded; the submit command stays disabled while this is
        /// null.
        /// </summary>
        X509Certificate2 Cert;

        string _statusMessage;
        string _expiringSoonMessage;
        bool _uiEnabled = true;
        /// <summary>
        /// Set after a wrong PIN and never cleared anywhere in this class.
        /// </summary>
        bool _incorrectPinEntryDetected = false;
        bool _pinInputHasData = false;

        string _issuedTo;
        string _issuedBy;

        /// <summary>
        /// Raised on the UI thread each time the card reports a wrong PIN, after
        /// IncorrectPinEntryDetected has been set.
        /// </summary>
        public event EventHandler IncorrectPinEntered;

        public PinInputViewModel(CloseCallback<CryptoInfo> CloseCallback,
                                 ICertificateInfoService CertInfoService, ICertificateProvider CertProvider, IRemoteCertInfoProvider RevocationService, INotificationService NotificationService,
                                 int? ExpirationWarnThreshold = null)
        {
            this.CloseCallback = CloseCallback;
            // The certificate record is fetched here, before InitialValidation needs it, so a
            // missing or malformed record throws out of the constructor.
            this.CertInfoService = CertInfoService; this.certInfo = CertInfoService.GetCertificateInfo(); this.CertProvider = CertProvider; this.RevocationService = RevocationService; this.NotificationService = NotificationService;
            
            if (ExpirationWarnThreshold.HasValue) ExpirationWarningThreshold = ExpirationWarnThreshold.Value;

            // Runs last because it reads certInfo, RevocationService and
            // ExpirationWarningThreshold, which are assigned above.
            InitialValidation();
        }

        private void InitialValidation()
        {
            var cert = GetProviderCert();
            // Validation runs before Cert is stored, so a failed check leaves Cert null and throws
            // out of the constructor. A null certificate from GetProviderCert is passed in as
            // well, and EvaluateCertificate returns a status holding only that null Cert.
            ValidateCertificate(cert);
            StatusMessage = DefaultStatus;
            Cert = cert;
            IssuedBy = Common.Util.GetCertIdentifier_Issuer(cert.Issuer);
            IssuedTo = Common.Util.GetCertIdentifier_CN(cert.Subject);
           
            WarnIfExpiringSoon();
        }

        private void WarnIfExpiringSoon()
        {
            // Uses the local clock and truncates toward zero: a NotAfter 30.9 days away gives 30,
            // which warns at the default threshold of 30.
            int daysLeft = (int)(Cert.NotAfter - DateTime.Now).TotalDays;
            if (daysLeft <= this.ExpirationWarningThreshold)
            {
                ExpiringSoonMessage = $"Warning: Your certificate will expire in {daysLeft} days.";
            }
        }

        #region Properties

        public string StatusMessage
        {
            get { return _statusMessage; }
            set { _statusMessage = value; NotifyPropertyChanged("StatusMessage"); }
        }

        public bool UiEnabled
        {
            get { return _uiEnabled; }
            set { _uiEnabled = value; NotifyPropertyChanged("UiEnabled"); }
        }

        public string ExpiringSoonMessage
        {
            get { return _expiringSoonMessage; }
            set { _expiringSoonMessage = value; NotifyPropertyChanged("ExpiringSoonMessage"); }
        }

        public bool IncorrectPinEntryDetected
        {
            get { return _incorrectPinEntryDetected; }
            set { _incorrectPinEntryDetected = value; NotifyPropertyChanged("IncorrectPinEntryDetected"); }
        }

        public bool PinInputHasData
        {
            get { return _pinInputHasData; }
            set { _pinInputHasData = value; NotifyPropertyChanged("PinInputHasData"); }
        }

        public string IssuedTo
        {
            get { return _issuedTo; }
            set { _issuedTo = value; NotifyPropertyChanged("IssuedTo"); }
        }

        public string IssuedBy
        {
            get { return _issuedBy; }
            set { _issuedBy = value; NotifyPropertyChanged("IssuedBy"); }
        }

        #endregion

        #region Commands

        public ICommand VerifyCanSignCommand
        {
            // A new command object is built on every read. It can run only while no check is in
            // progress, the PIN box is not empty and a validated certificate is held.
            get { return new GenericCommand(VerifyCanSign, x => UiEnabled && PinInputHasData && Cert != null, this, "UiEnabled", "PinInputHasData", "Cert"); }
        }

        void VerifyCanSign(object parameter)
        {
            // The command parameter must be the PasswordBox itself; any other object makes this
            // cast throw.
            SecureString pass = ((PasswordBox)parameter).SecurePassword;

            // Disabling the UI blocks a second submit while the worker runs; the completion
            // handler's finally block restores it.
            UiEnabled = false;
            StatusMessage = "Checking PIN...";

            validateTokenBW = new BackgroundWorker();
            validateTokenBW.RunWorkerCompleted += VerifyCanSign_Completed;
            validateTokenBW.DoWork += VerifyCanSign_DoWork;

            validateTokenBW.RunWorkerAsync(pass);
        }

        void VerifyCanSign_DoWork(object sender, DoWorkEventArgs doWorkArgs)
        {
            SecureString pass = doWorkArgs.Argument as SecureString;

            // Opens the card's existing key container with the PIN as its password. An error from
            // the card here or at the test signature becomes e.Error in the completion handler.
            var csp = CryptoHelper.RetrievePinCachedPrivateKey(Cert, pass);
            var keyAlgorithm = Cert.SignatureAlgorithm.FriendlyName.ToUpper();
            string hashAlgorithm = "SHA256";

            // The hash follows the certificate's own signature algorithm. A FriendlyName of
            // sha384RSA upper-cases to SHA384RSA and selects SHA384; sha1RSA, or any name without
            // 384 or 512, falls back to SHA256.
            if (keyAlgorithm.Contains("SHA384")) hashAlgorithm = "SHA384";
            else if (keyAlgorithm.Contains("SHA512")) hashAlgorithm = "SHA512";

            // Signing fixed text makes the card actually use the key and PIN, so a bad PIN fails
            // during this check instead of when an order is signed.
            var testSig = CryptoHelper.Sign("Test Text", csp, hashAlgorithm);
            // The SecureString is handed to the result, which keeps it for later key opens and
            // disposes it in its own Dispose.
            doWorkArgs.Result = new CryptoInfo(Cert, pass, hashAlgorithm);
        }

        void VerifyCanSign_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Rethrowing the worker's exception routes it through the catch clauses below.
                // Each clause is chosen by the exact text the card provider reports; any other
                // exception leaves this handler once the finally block has run.
                if (e.Error != null) throw e.Error;

                var result = e.Result as CryptoInfo;

                StatusMessage = Constants.Message.AuthStatus.Successful;
                // The callback may close the dialog; UiEnabled is still reset by the finally block
                // afterwards.
                CloseCallback.Execute(result);
            }
            catch (CryptographicException ex) when (ex.Message.Trim() == "The card cannot be accessed because the wrong PIN was presented.")
            {
                IncorrectPinEntryDetected = true;
                IncorrectPinEntered?.Invoke(this, EventArgs.Empty);
                StatusMessage = Constants.Message.AuthStatus.IncorrectPin;
            }
            catch (CryptographicException ex) when (ex.Message.Trim() == "No media in drive.")
            {
                StatusMessage = Constants.Message.AuthStatus.TokenRemoved;
                // Unlike the wrong-PIN case, device removal and lockout throw out of this handler
                // on the UI thread instead of letting the user retry.
                throw new CertificateNotFoundException(Constants.Message.Error.TokenRemovedMessage);
            }
            catch (CryptographicException ex) when (ex.Message.Trim() == "The action was cancelled by the user.")
            {
                StatusMessage = Constants.Message.AuthStatus.Canceled;
                // A cancel from the provider's own prompt closes the dialog with a null result,
                // the same as the Cancel button.
                CancelCommand.Execute(null);
            }
            catch (CryptographicException ex) when (ex.Message.Contains("The card cannot be accessed because the maximum number of PIN entry attempts has been reached."))
            {
                StatusMessage = Constants.Message.AuthStatus.DeviceLocked;
                throw new TokenLockedException(Constants.Message.Certificate.TokenLocked);
            }
            catch (CryptographicException ex) when (ex.Message.Contains("The specified smart card name is not recognized") || ex.Message.Contains("The handle is invalid"))
            {
                StatusMessage = Constants.Message.AuthStatus.ReinsertTryAgain;
                // This case keeps the dialog open so the user can reinsert the device and submit
                // again.
                NotificationService.Notify(Constants.Message.Error.DeviceMissingMessage, Constants.Message.Error.DeviceMissingTitle, NotificationType.Error);
            }
            finally
            {
                UiEnabled = true;
            }
        }

        void ValidateCertificate(X509Certificate2 cert)
        {
            // EvaluateCertificate gathers the date, thumbprint and server-status results, and
            // Validate on the returned status is what reports a failure.
            CertificateStatus certStatus = CryptoHelper.EvaluateCertificate(cert, certInfo, RevocationService);
            certStatus.Validate();
        }

        public ICommand CancelCommand
        {
            get { return new GenericCommand(Cancel); }
        }

        void Cancel()
        {
            // A null result tells the owner that no credential was produced.
            CloseCallback.Execute(null);
        }

        #endregion

        X509Certificate2 GetProviderCert()
        {
            var certs = CertProvider.GetCertificates();
            // Serial numbers are compared as exact strings, so the record's serial must match the
            // certificate's text form and case; no match returns null.
            return certs.FirstOrDefault(x => x.SerialNumber == this.certInfo.Serial);
        }

    }
}
