/*
 * Holds fixed strings for the signing code: messages about certificates and PINs shown to the
 * user, audit event identifiers, and names of server calls for certificate lookup, status checks
 * and server time. Some message texts contain a {0} placeholder and must be formatted with a value
 * before they are shown. The other texts are shown as they are. These are constants and hold no
 * state.
 */
namespace SELBEVO.Common
{
    public static class Constants
    {
        public static class Message
        {
            public static class Certificate
            {
                public const string ContactCredAdmin = "Please contact your Credentialing administrator.";
                /// <summary>
                /// {0} takes the date the certificate expired.
                /// </summary>
                public const string Expired = "Your signing certificate is expired as of {0}. Please contact your Credentialing administrator.";
                /// <summary>
                /// {0} takes the date the certificate becomes valid.
                /// </summary>
                public const string NotYetActive = "Your signing certificate will not become active until {0}. Please contact your Credentialing administrator.";
                public const string Tampered = "Your signing certificate has been modified and is no longer valid. Please contact your Credentialing administrator.";
                public const string Uninitialized = "The EPCS Monitoring service has not checked your certificate's status. The service may not be running. Please contact your Credentialing administrator.";
                public const string NotFound = "Your signing certificate could not be located. Please insert the device containing your signing certificate and try again.";
                public const string IncorrectPinWarning = "Subsequent incorrect PIN entries may lock your certificate and require the assistance of your credentialing administrator to unlock.";
                public const string TokenLocked = "The maximum number of unsuccessful PIN entry attempts has been exceeded and your signing certificate is locked. Please contact your Credentialing administrator.";
                /// <summary>
                /// {0} takes a number of days; for example, 14 gives "Warning: Your certificate
                /// will expire in 14 days."
                /// </summary>
                public const string ExpiringSoon = "Warning: Your certificate will expire in {0} days.";
                public const string NoCertAssigned = "You do not have a signing certificate assigned. Please contact your credentialing administrator for assistance.";
                /// <summary>
                /// Formatting with any message gives back that message unchanged, so text from
                /// outside is shown as it is.
                /// </summary>
                public const string ExternalErrorMessage = "{0}";
            }

            /// <summary>
            /// Unlike the other groups, this one is declared sealed rather than static, so it can
            /// be instantiated even though it holds only constants.
            /// </summary>
            public sealed class AuthStatus
            {
                public const string Successful = "Successfully verified signing certificate";
                public const string IncorrectPin = "PIN was incorrect. Please try again";
                public const string TokenRemoved = "Token was removed...";
                public const string Canceled = "Canceling...";
                public const string DeviceLocked = "Device is locked";
                public const string ReinsertTryAgain = "Reinsert signing device and try again";
            }

            public static class Error
            {
                public const string TokenRemovedMessage = "The device containing the certificate was removed before validation could complete.";
                public const string DeviceMissingTitle = "Unable to locate device";
                /// <summary>
                /// The embedded \n\n splits the text into two paragraphs when it is displayed.
                /// </summary>
                public const string DeviceMissingMessage = 
                    "There was a problem locating your signing certificate.\n\nPlease remove your signing token/smart card, re-insert it, and try again";
                public const string MalformedCredentialDataMessage = "Your EPCS profile has corrupt or missing certificate information. Please coordinate with your credentialing administrator to fix this issue with your credentials.";
                /// <summary>
                /// {0} takes the certificate serial number, which is shown inside single quotes.
                /// </summary>
                public const string NoCertStatusEntryMessage = "No certificate status has been entered for certificate with serial number '{0}'. Please verify the EPCS Monitoring service is running.";
                public const string PinEntryTimeout = "PIN entry has timed out.";
            }
        }

        /// <summary>
        /// These are identifiers for the success and failure of the can-sign check and of signing.
        /// Each value is a code followed by three '^' characters.
        /// </summary>
        public static class Audit
        {
            public const string CanSign_Success = "EPCS51^^^";
            public const string CanSign_Failure = "EPCS52^^^";
            public const string Sign_Success = "EPCS53^^^";
            public const string Sign_Failure = "EPCS54^^^";
        }

        /// <summary>
        /// Names of server procedures for the audit event setup, the certificate info lookup, the
        /// certificate status check and the server's UTC time.
        /// </summary>
        public static class RPC
        {
            public const string AuditEventsConfiguration = "BEHOEP3 AUDTEVTS";
            public const string GetCertInfo = "BEHOEP7 GETCERT";
            public const string CertStatus = "BEHOEP7 CHKCRTST";
            public const string ServerTimeUTC = "BEHOEP7 UTC";

        }
    }
}
