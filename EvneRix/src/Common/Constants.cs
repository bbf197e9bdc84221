/*
 * Central store of fixed strings. It holds the remote routine names for the clinical records
 * server, covering provider search, profile load, edit and verify, logical access, input
 * validation, certificates and audit configuration. It also holds the two security key names that
 * gate editing and verifying, a two-digit-year date format, the audit category and event ids, and
 * message box texts. Every member is const, so each use site holds a copy of the value fixed at
 * build time. Most are verbatim literals; ContinueWithoutCertificate is a regular literal, so its
 * \n\n escapes become a blank line in the message.
 */
namespace EvneRix.Common
{
    /// <summary>
    /// Constants for calling routines and template names
    /// </summary>
    static class Constants
    {
        /// <summary>
        /// RPC call for searching providers by name
        /// </summary>
        public const string SearchProviders = @"BEHOEP1 PROV";

        /// <summary>
        /// RPC call for getting the list of EPCS CREDENTIALLER and EPCS CRED VERIF
        /// </summary>
        public const string GetKeyHolders = @"BEHOEP7 KEYHLDRS";
        /// <summary>
        /// RPC call for loading a provider profile.
        /// This call will return a null value if the provider is credentialed and 
        /// verified (active) when the user loading the profile has EPCS CREDENTIALLER 
        /// but not EPCS CRED VERIFY key
        /// </summary>
        public const string LoadProviderProfile = @"BEHOEP1 READP200";
        /// <summary>
        /// RPC call for editing a provider profile
        /// </summary>
        public const string EditProviderProfile = @"BEHOEP1 ENTRYEP";

        /// <summary>
        /// RPC call for loading logical access data for a provider
        /// </summary>
        public const string LoadLogicalAccess = @"BEHOEP1 LOACREAD";

        /// <summary>
        /// RPC call for editing logical access data for a provider
        /// </summary>
        public const string EditLogicalAccess = @"BEHOEP2 ENTRYLA";

        /// <summary>
        /// RPC call for loading a list of all providers that have profiles that have not been verified
        /// </summary>
        public const string LoadPendingLogicalAccess = @"BEHOEP2 LDPNDGLA";

        /// <summary>
        /// RPC Call for loading profile to be verified
        /// </summary>
        public const string LoadPendingVerification = @"BEHOEP1 LDPNDNGV";

        /// <summary>
        /// RPC call for loading a list of all provider profiles that have not been verified
        /// </summary>
        public const string LoadPendingProfileModifications = @"BEHOEP2 PENDPROF";

        /// <summary>
        /// RPC call for verifying changes made to a provider profile
        /// </summary>
        public const string VerifyProfile = @"BEHOEP2 PROVPRFV";

        /// <summary>
        /// RPC call to validate provider profile input
        /// </summary>
        public const string ValidateData = @"BEHOEP2 INPTRANS";

        /// <summary>
        /// RPC call to delete a profile that has not been verified
        /// </summary>
        public const string DeletePendingChanges = @"BEHOEP2 DELPNDVF";

        /// <summary>
        /// RPC call for loading the audit events configuration
        /// </summary>
        public const string AuditEventsConfiguration = @"BEHOEP3 AUDTEVTS";

        /// <summary>
        /// RPC call to get the certificate information for a specific user
        /// </summary>
        public const string LoadCertInfo = @"BEHOEP7 GETCERT";

        /// <summary>
        /// RPC call for editing certificate information for a specific member of EPCS CREDENTIALLER
        /// </summary>
        public const string EditCertInfo = @"BEHOEP7 SETCERT";

        /// <summary>
        /// RPC call to determine if any verifiers are credentialed
        /// </summary>
        public const string AnyVerifiersCredentialed = @"BEHOEP7 VRFFND";

        /// <summary>
        /// RPC call to check that a given user can be assigned a given certificate
        /// </summary>
        public const string CanAssignCertToUser = @"BEHOEP6 CRTSETCK";
        /// <summary>
        /// EPCS CREDENTIALLER KEY so we know whether or not the user can edit
        /// </summary>
        public const string EPCS_KEY = "XUEPCSEDIT";

        /// <summary>
        /// EPCS CRED VERIFY KEY so we know whether or not the user can verify
        /// </summary>
        public const string EPCS_VERIFY_KEY = "XUZEPCSVERIFY";

        /// <summary>
        /// Require date format MM/dd/yy since DatePicker doesn't seem to accept 
        /// anything other than full year when surch as 01/01/2000
        /// </summary>
        public const string DatePickerFormat = @"MM/dd/yy";

        //// AUDIT LOG
        /// <summary>
        /// Audit event category that all events will be set to
        /// </summary>
        public const string AuditCategory = @"EPCS CREDENTIALING";
        /// <summary>
        /// Constants for the event names of audit events
        /// </summary>
        internal static class AuditEvents
        {
            /// <summary>
            /// Constants for the event names of audit events regarding provider changes
            /// </summary>
            internal static class Provider
            {
                /// <summary>
                /// Each provider action has a success id and a failure id, so the id alone shows
                /// which outcome occurred. IAuditLog.Audit takes only a logId and string
                /// parameters, with no result flag, so choosing the right member of a pair is how
                /// an outcome would be recorded.
                /// </summary>
                public const string CreateSuccess = @"EPCS30";
                /// <summary>
                /// Within each pair, the failure id is the value that comes right after the success
                /// id. Keeping that pattern for new actions keeps the two outcomes of one action
                /// next to each other when ids are sorted.
                /// </summary>
                public const string CreateFailure = @"EPCS31";

                /// <summary>
                /// Ids are plain string constants rather than enum members, so the compiler does
                /// not catch two names sharing one value. Check a new id against every other id
                /// here, including the Verifier block.
                /// </summary>
                public const string DeleteSuccess = @"EPCS32";
                public const string DeleteFailure = @"EPCS33";

                /// <summary>
                /// A bool result such as the one IProfileModificationService.UpdateProfile returns
                /// is enough to choose between this id and EditFailure.
                /// </summary>
                public const string EditSuccess = @"EPCS34";
                public const string EditFailure = @"EPCS35";

                /// <summary>
                /// Changing a value here means events logged before and after the change carry
                /// different ids for the same action, so existing values are best left fixed.
                /// </summary>
                public const string ActivateSuccess = @"EPCS36";
                public const string ActivateFailure = @"EPCS37";

                /// <summary>
                /// Revoke sits beside activate as its reverse, with its own pair, so turning access
                /// off is logged under ids distinct from turning it on.
                /// </summary>
                public const string RevokeSuccess = @"EPCS38";
                public const string RevokeFailure = @"EPCS39";

                /// <summary>
                /// IProviderProfileService.VerifyProfile returns a bool plus an error message
                /// through an out parameter. The bool can select between this id and VerifyFailure,
                /// and the params string array of Audit leaves room to carry extra text such as
                /// that message.
                /// </summary>
                public const string VerifySuccess = @"EPCS40";
                public const string VerifyFailure = @"EPCS41";
            }

            /// <summary>
            /// Constants for the event names of audit events regarding verifier changes
            /// </summary>
            internal static class Verifier
            {
                /// <summary>
                /// Verifier ids continue the same sequence after the provider block, so both nested
                /// classes share one id space. They cover only creation; in service calls,
                /// ProfileType.Verifier is what marks a verifier profile.
                /// </summary>
                public const string CreateSuccess = @"EPCS42";
                /// <summary>
                /// Constants itself has no access modifier, so it is internal, and these ids, like
                /// everything in it, can be reached only from this assembly; the public modifiers
                /// inside do not widen that.
                /// </summary>
                public const string CreateFailure = @"EPCS43";
            }
        }

        /// <summary>
        /// Constants for messages used in messageboxes
        /// </summary>
        public static class Messages
        {
            /// <summary>
            /// Message displayed when the user has entered a DEA Expiration date
            /// in the past when creating a profile and asks if they want to continue
            /// </summary>
            public const string DeaExpirationDateMessage = @"You have selected a DEA Expiration Date in the past. Do you want to continue?";
            
            /// <summary>
            /// Message displayed when somebody using XUSTOS is unable to authorize the absence of PKI key 
            /// when loading their profile to be verified
            /// </summary>
            public const string AuthenticationTimeoutMessage = @"Unable to continue with verification of provider.";

            /// <summary>
            /// Message displayed when profile being loaded has pending changes
            /// </summary>
            public const string ProfileEditMessage = @"There are some pending changes to the profile.";

            /// <summary>
            /// Message displayed when profile is to be deleted
            /// </summary>
            public const string ProfileDeleteMessage = @"Are you sure you want to delete the selected item?";

            /// <summary>
            /// Message displayed when a profile is to be verified and the person verifying is the same
            /// person whose profile is being viewed
            /// </summary>
            public const string CannotVerifyOwnProfile = @"You cannot verify changes to your own user.";

            /// <summary>
            /// Message displayed when DEA # and VA # are empty and the system asks if the user 
            /// wants to continue adding credentialing
            /// </summary>
            public const string ContinueWithoutDeaVaNumbers = @"You have not entered a DEA# or VA#. Do you want to continue?";

            /// <summary>
            /// Message displayed when the provider will not be able to sign controlled substance prescrioptions
            /// because they haven't been assigned a siging certificate
            /// </summary>
            public const string ContinueWithoutCertificate = "No signing certificate has been assigned. This user will not be able to digitally sign controlled substance orders until a signing certificate is assigned to them.\n\nDo you want to continue without a digital signing certificate?";
        }
    }
}
