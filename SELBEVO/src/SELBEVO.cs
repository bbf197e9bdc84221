/*
 * Exposes a COM-visible second-factor service that a host calls in order: Authorize checks the
 * smartcard certificate and keeps one signing service, GenerateSignature signs with that service,
 * and ClosePin or Dispose releases it. A private wrapper builds a TinyIoC container around a COM
 * session and user object, and registers the notification, certificate, audit and signing services
 * that the public class resolves. Every Authorize and GenerateSignature call writes one audit
 * entry whatever the outcome. Results cross the COM boundary as caret-delimited strings or an
 * integer status.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using SELBEVO.Common;
using SELBEVO.Core;
using SELBEVO.Crypto;
using CIA_CSS;
using CSS_User;
using System.Security.Cryptography.X509Certificates;
using TinyIoC;

namespace SELBEVO
{
    /// <summary>
    /// Owns the TinyIoC container and the two COM objects it is built from; Register must run
    /// before any Resolve, and disposal releases those COM objects.
    /// </summary>
    internal class Container : IDisposable
    {
        private readonly TinyIoCContainer container;
        private ICSS_Session session;
        private ICSS_User user;
        private bool disposedValue = false;

        public Container()
        {
            container = new TinyIoCContainer();
            var server = new CSS_Server();
            session = server.Session;
        }

        // The registrations should occur only in the constructor of the component root (or Composition Root).
        public void Register()
        {
            container.Register(session);
            // The user object is looked up through the session by ProgID and then wrapped, so the
            // session must already exist here.
            user = session.FindServiceByProgID("CSS_User.User") as ICSS_User;
            container.Register<IUser>(new User(user));
            container.Register<INotificationService, MessageBoxNotificationService>();
            container.Register<IRemoteCertInfoProvider, RpmsCertInfoProvider>();
            container.Register<ICertificateInfoService, CertificateInfoService>();
            container.Register<IAuditLog, AuditLog>();
            container.Register<ICertificateProvider, PersonalCertStoreProvider>();
            // Let MultiInstanceFactory handle the object's lifetime via IDisposable
            container.Register<ISigningService, CryptoSignatureProvider>().AsMultiInstance();
        }

        public void RegisterInstance<T>(T instance) where T : class
        {
            container.Register(instance);
        }

        public T Resolve<T>() where T : class
        {
            return container.Resolve<T>();
        }

        public T Resolve<T>(string name) where T : class
        {
            return container.Resolve<T>(name);
        }
        
        public object Resolve(Type type)
        {
            return container.Resolve(type);
        }

        /// <summary>
        /// Releases the user and session, where they are COM objects, only on an explicit Dispose;
        /// the finalizer path only marks the object as disposed. The flag turns a second call into
        /// a no-op.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing && user != null && Marshal.IsComObject(user)) Marshal.ReleaseComObject(user);
                if (disposing && session != null && Marshal.IsComObject(session)) Marshal.ReleaseComObject(session);
                session = null;
                user = null;
                disposedValue = true;
            }
        }

        ~Container()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(false);
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }


	/// <summary>
	/// COM clients create this class by ProgID, and each instance builds its own container, so the
	/// authorized signing service is held separately by each instance.
	/// </summary>
	[Guid("0516bac0-d073-40a2-8034-b3dabe7a2dc8"), ComVisible(true), ProgId("SELBEVO.AUTHSVC")]
    public class SecondFactorAuthorization : ISecondFactorAuthorization, IDisposable
    {
        private readonly Container container;
        private readonly ICertificateInfoService certInfoService;
        private readonly IAuditLog auditLog;
        /// <summary>
        /// Null until Authorize succeeds; GenerateSignature refuses to sign while it is null, and
        /// ClosePin and Dispose set it back to null.
        /// </summary>
        private ISigningService signingService = null;

        /// <summary>
        /// Captured from the signing service when Authorize succeeds, then appended to every
        /// signature result.
        /// </summary>
        private string CertSerial;

        #region IDisposable Support
        private bool disposedValue = false;
        #endregion

        public SecondFactorAuthorization()
        {
            
            container = new Container();

            // Registration must come before the two resolves below, because the audit log and the
            // certificate info service come out of the container.
            container.Register();

            auditLog = container.Resolve<IAuditLog>();
            certInfoService = container.Resolve<ICertificateInfoService>();
        }

        #region Public Methods (for COM)
        /// <summary>
        /// Returns the number of days until the signing certificate expires.
        /// </summary>
        /// <returns></returns>
        public string DaysUntilCertExpiration()
        {
            try
            {
                // The signing service is registered as multi-instance, so each call resolves a new
                // provider, separate from any provider kept by Authorize.
                var tempSignatureProvider = container.Resolve<ISigningService>();
                var daysUntilCertExpiration = tempSignatureProvider.DaysUntilCertExpiration();

                // Success gives "1^" plus the day count, so 42 days gives "1^42"; any exception
                // gives "0^" plus its message.
                return "1^" + daysUntilCertExpiration;
            }
            catch (Exception e)
            {
                return "0^" + e.Message;
            }
        }

        /// <summary>
        /// Returns the AuthenticationStatus that CanSign reports, cast to int, or Failure if
        /// anything throws; in that case the message is also shown in a message box.
        /// </summary>
        public int Authorize()
        {
            //Pessimistic until we succeed
            AuthenticationStatus authentication = AuthenticationStatus.Timeout;

            try
            {
                var certInfo = GetCertificateInfo();

                //Attempt to acquire license if there is a smartcard in the reader
                ISigningService tempSignatureProvider = container.Resolve<ISigningService>();
                // Only a provider whose CanSign returns Success is kept; any other status leaves
                // signingService unchanged and is audited as a failure.
                authentication = tempSignatureProvider.CanSign(certInfo);

                if (authentication == AuthenticationStatus.Success)
                {
                    signingService = tempSignatureProvider;
                    this.CertSerial = signingService.CertSerial;
                    auditLog.Audit(Constants.Audit.CanSign_Success);
                    
                }
                else
                {
                    auditLog.Audit(Constants.Audit.CanSign_Failure);
                }
            }
            catch (Exception e)
            {
                authentication = AuthenticationStatus.Failure;
                auditLog.Audit(Constants.Audit.CanSign_Failure);
                System.Windows.Forms.MessageBox.Show(e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            return (int)authentication;
        }

        /// <summary>
        /// Signs only after a successful Authorize. Success yields
        /// "1^signatureOfHash^hash^certSerial"; a user cancel or any other error yields "0^^^", and
        /// other errors are also shown in a message box.
        /// </summary>
        public string GenerateSignature(string dataToSign)
        {
            bool wasSignatureSuccessful = false;
            try
            {
                // This exception is thrown outside the inner try, so it is not turned into "0^^^".
                // It reaches the COM caller after the finally block has audited a failure.
                if (signingService == null)
                    throw new InvalidOperationException("Cannot sign order--A successful call to Authorize must precede data-signing.");

                try
                {
                    var signature = signingService.GenerateSignature(dataToSign);
                    wasSignatureSuccessful = true;

                    return "1^" + signature.SignatureOfHash + "^" + signature.Hash + "^" + this.CertSerial;
                }
                catch (CryptographicException sig) when (sig.Message.Trim() == "The action was cancelled by the user.")
                {
                    // A cancellation is recognised only by this exact exception message text, and
                    // it returns the failure string without showing a message box.
                    return "0^^^";
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message, "Error creating signature", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return "0^^^";
                }

            }
            finally
            {
                // Runs on every exit path, including the thrown InvalidOperationException, so each
                // attempt leaves exactly one success or failure audit entry.
                auditLog.Audit(wasSignatureSuccessful ? Constants.Audit.Sign_Success : Constants.Audit.Sign_Failure);
            }
        }

        /// <summary>
        /// Disposes the kept signing service and forgets it, ignoring any disposal error;
        /// afterwards Authorize must succeed again before signing.
        /// </summary>
        public void ClosePin()
        {
            try
            {
                signingService?.Dispose();
            }
            catch { }
            signingService = null;
        }

        private ICertificateInfo GetCertificateInfo()
        {
            return certInfoService.GetCertificateInfo();
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Only an explicit Dispose releases the signing service and the container; the finalizer
        /// path only marks the object as disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // DUE TO THE WAY CIA APP HANDLES COM OBJECTS IN THE PATIENT ORDER SCREEN,
                    // THIS .NET COM LIBRARY MUST BE RELEASED FROM MEMORY AS SOON AS ITS WORK IS DONE.
                    
                    signingService?.Dispose();
                    signingService = null;
                    container.Dispose();
                }
                disposedValue = true;
            }
        }

        ~SecondFactorAuthorization()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
