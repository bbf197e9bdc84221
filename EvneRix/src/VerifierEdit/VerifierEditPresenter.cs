/*
 * Drives the dialog that swaps a verifier's signing certificate. When the view is attached, the
 * presenter loads the profile, refuses to continue if it has pending modifications, and pushes
 * each certificate field to the view. The view's setters call the Change methods, which update a
 * working copy and record or clear a per-field entry in the modification service. Submit first
 * marks the certificate as changed or unchanged. It then saves through the modification service
 * and verifies the profile through the profile service. Validation calls (ValidateSecureId,
 * CanAssignCert, CanSubmit) are made by the view before Submit.
 */
using EvneRix.Common;
using EvneRix.Core;
using EvneRix.Models;
using EvneRix.Services;
using EvneRix.Validators;
using System;

namespace EvneRix.VerifierEdit
{
    internal class VerifierEditPresenter : Presenter<IVerifierEditView>
    {
        private readonly IProviderProfileService profileService;

        /// <summary>
        /// Business Logic class used for data validation.
        /// </summary>
        private readonly IDataValidation dataValidation;
        /// <summary>
        /// Baseline profile that edits are compared against. It is set in LoadProviderProfile, and
        /// it must be set before any Change method runs because AddToModifiedData reads it.
        /// </summary>
        private ProviderProfile currentProfile;
        /// <summary>
        /// Working copy that starts empty and is filled only by the Change methods. During load the
        /// view setters copy the current values into it, so it matches currentProfile until the
        /// user picks a certificate.
        /// </summary>
        private ProviderProfile modifiedProfile;

        /// <summary>
        /// View will reference Verifier via this property.
        /// </summary>
        public Verifier Verifier => Parameter as Verifier;
        private readonly IUser user;
        private readonly IProfileModificationService profileModificationService;
        private readonly IAuditLog auditLog;
        private readonly ISecondFactorAuthService secondFactorAuthService;
        private readonly INotificationService notificationService;
        private bool pendingModifications;

        public VerifierEditPresenter(
            IProviderProfileService providerProfileService,
            IDataValidation dataValidation,
            IUser user,
            IProfileModificationService profileModificationService,
            IAuditLog auditLog,
            INotificationService notificationService,
            ISecondFactorAuthService secondFactorAuthService
            
            )
        {
            // Business Logic Parameters
            this.profileService = providerProfileService;
            this.dataValidation = dataValidation;
            this.user = user;
            this.profileModificationService = profileModificationService;
            this.modifiedProfile = new ProviderProfile();
            this.auditLog = auditLog;
            this.notificationService = notificationService;
            this.secondFactorAuthService = secondFactorAuthService;
        }

        /// <summary>
        /// The true flag makes any call from code a compile error, and none of the service fields
        /// are set on this path.
        /// </summary>
        [Obsolete("This constructor intended for UI Designer", true)]
        public VerifierEditPresenter()
        {
        }

        protected override void OnViewAttached()
        {
            // Runs before the base handler so the view already holds the loaded values.
            LoadProviderProfile();

            base.OnViewAttached();
        }

        /// <summary>
        /// Returns true without saving when the certificate is unchanged. Otherwise it saves, then
        /// verifies, and fails when VerifyProfile does. Every exception, a failed verification
        /// included, is reported through the notification service and turned into false.
        /// </summary>
        public bool Submit()
        {
            bool isValid = false;
            try
            {
                // Must run first so the modification service holds the right certificate state
                // before UpdateProfile reads it.
                UpdateCertModificationStatus();
                if (this.modifiedProfile.Certificate.Equals(this.currentProfile.Certificate)) return true;
                isValid = SaveVerifierProfile();
                if (!isValid) return false;
                string message;
                // CertIssuedTo is read from the view here, not from modifiedProfile.
                isValid = this.profileService.VerifyProfile(this.Verifier.IEN, this.Verifier.Name, this.View.CertIssuedTo, ProfileType.Verifier, out message);
                if (!isValid) throw new Exception(message);
                return true;
            }
            catch (Exception ex)
            {
                isValid = false;
                var message = "Error verifying profile modifications: " + ex.Message;
                var detail = "Verify Profile Error";
                this.notificationService.Error(message, detail);
                return false;
            }
        }

        public void Cancel()
        {
            
        }

        public bool CanAssignCert(out string error)
        {
            // A certificate without a serial skips the service check and is reported as
            // assignable, with no error.
            if (string.IsNullOrEmpty(this.modifiedProfile.CertSerial)) {
                error = null;
                return true;
            }
            return this.profileService.CanAssignCert(this.modifiedProfile.CertSerial, this.currentProfile.IEN, out error);
        }
        /// <summary>
        /// Validates the working copy rather than the text boxes, then requires an ESig for the
        /// current user.
        /// </summary>
        public bool CanSubmit()
        {
            string error = string.Empty;
            var isValid = this.ValidateSecureId(this.modifiedProfile.CertSerial, this.modifiedProfile.CertThumbprint, this.modifiedProfile.CertCRL, out error);
            if (!isValid)
            {
                return false;
            }
            return ValidateSigCode();
        }
        private bool ValidateSigCode()
        {
            // Only tests that ESig is non-null; it does not compare it to anything.
            var esig = MSC.VC.Common.VCInit.VCUser().ESig;
            return esig!=null;
        }
        public bool ValidateForm(out string message)
        {
            message = null;
            return true;
        }
        /// <summary>
        /// Looks up the named property by reflection and reads its current value. It acts only when
        /// the property carries a FilemanAttribute. A non-null value that differs from the current
        /// one adds an entry keyed by the attribute's field number; a null or equal value removes
        /// that entry. Example: current serial "X1", then ChangeCertSerial("Y2") records old "X1"
        /// and new "Y2". A later ChangeCertSerial("X1") removes it.
        /// </summary>
        private void AddToModifiedData(string propertyName, object value)
        {
            var pi = typeof(ProviderProfile).GetProperty(propertyName);
            var currentValue = pi.GetValue(currentProfile);
            var fieldAttr = Util.GetPropertyAttribute<FilemanAttribute>(pi);
            if (fieldAttr != null)
            {
                if (value != null && !value.Equals(currentValue))
                {
                    var modification = new DataEntry()
                    {
                        ProviderIEN = this.currentProfile.IEN,
                        Field = fieldAttr.Number,
                        FieldName = fieldAttr.Name,
                        ModifiedBy = user.IEN,
                        NewData = value.ToString(),
                        OldData = currentValue?.ToString() ?? ""
                    };
                    profileModificationService.AddModification(modification);
                }
                else
                {
                    profileModificationService.RemoveModification(fieldAttr.Number);
                }
            }
        }

        public void ChangeCertSerial(string text)
        {
            modifiedProfile.CertSerial = text;
            AddToModifiedData(nameof(ProviderProfile.CertSerial), text);
        }
        public void ChangeThumbprint(string text)
        {
            modifiedProfile.CertThumbprint = text;
            AddToModifiedData(nameof(ProviderProfile.CertThumbprint), text);
        }
        public void ChangeCRL(string text)
        {
            // The parsed form is what gets stored and compared, not the raw text.
            var newText = Util.RevocationListFormatter.ParseCrlList(text);
            modifiedProfile.CertCRL = newText;
            AddToModifiedData(nameof(ProviderProfile.CertCRL), newText);
        }
        public void ChangeCertExpiration(DateTime? expiration)
        {
            modifiedProfile.CertExpiration = expiration;
            // The date is passed as short-date text, so the recorded NewData is that string.
            AddToModifiedData(nameof(ProviderProfile.CertExpiration), expiration?.ToShortDateString());
        }
        public void ChangeCertPublicKey(string pubKey)
        {
            modifiedProfile.CertPubKey = pubKey;
            AddToModifiedData(nameof(ProviderProfile.CertPubKey), pubKey);
        }
        /// <summary>
        /// Issued-to and issuer only update the working copy; no modification entry is added or
        /// removed for them.
        /// </summary>
        public void ChangeCertIssuedTo(string issuedTo)
        {
            modifiedProfile.CertIssuedTo = issuedTo;
        }
        public void ChangeCertIssuedBy(string issuedBy)
        {
            modifiedProfile.CertIssuer = issuedBy;
        }
        public bool ValidateSecureId(string serial, string thumbprint, string crl, out string errorMsg)
        {
            // A new validator is made on each call. The view also calls this directly for its
            // error icon.
            SecureIdValidator validator = new SecureIdValidator();
            return validator.Validate(serial, thumbprint, crl, out errorMsg);
        }

        private void LoadProviderProfile()
        {
            ProviderProfileWithPendingChanges providerProfileWithChanges = profileService.GetUnverifiedProfile(this.Verifier.IEN);
            pendingModifications = providerProfileWithChanges.Modifications.Count>0;
            // The throw leaves currentProfile unset and stops before any view field is filled.
            if (pendingModifications) throw new InvalidOperationException("Cannot edit a verifier with pending modifications.");
            // Assigned before the View setters, because each setter calls back into a Change
            // method that reads currentProfile.
            currentProfile = providerProfileWithChanges.Profile;
            View.VerifierName = this.Verifier.Name;
            View.CertThumbprint = currentProfile.CertThumbprint;
            View.CertSerial = currentProfile.CertSerial;
            View.CertCRL = currentProfile.CertCRL;
            View.CertExpiration = currentProfile.CertExpiration;
            View.CertIssuedTo = currentProfile.CertIssuedTo;
            View.CertIssuer = currentProfile.CertIssuer;
            // Always true here, since a profile with pending modifications has already thrown.
            View.CanEditProfile = true;
        }

        private void UpdateCertModificationStatus()
        {
            // Compares the Certificate values of the two profiles. Equal clears any certificate
            // change, and different hands the new one to the service.
            if (currentProfile.Certificate.Equals(modifiedProfile.Certificate))
            {
                profileModificationService.ClearCertificateModifications();
            }
            else
            {
                profileModificationService.SetCertificate(modifiedProfile.Certificate);
            }
        }

        private bool SaveVerifierProfile()
        {
            // Sends every recorded modification for this profile's IEN; the return value is the
            // service's success flag.
            return this.profileModificationService.UpdateProfile(this.currentProfile.IEN);
        }
    }
}
