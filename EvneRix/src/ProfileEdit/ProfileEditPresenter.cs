/*
 * Drives the profile edit screen. When the view attaches, it loads the stored profile with any
 * pending changes, fills the view, and decides whether this user may edit. Each Change method
 * writes the new value into a separate working profile. It then uses reflection on the field's
 * Fileman attribute to queue or withdraw a change entry, compared against the loaded profile.
 * Submit settles the certificate entry, asks the modification service to apply the queued entries,
 * saves logical access if it was toggled, and writes audit records. The Validate methods are thin
 * per-field wrappers the view calls.
 */
using System;
using System.Linq;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using EvneRix.Common;
using EvneRix.Core;
using EvneRix.Models;
using EvneRix.Services;
using EvneRix.Validators;
using Attribute = System.Attribute;

namespace EvneRix.ProfileEdit
{
    class ProfileEditPresenter : Presenter<IProfileEditView>
    {
       
        private readonly IProviderProfileService providerProfileService;
        private readonly IDataValidation dataValidation;
        /// <summary>
        /// Profile as loaded; every change is compared against it, and the Change methods never
        /// write to it. It stays null until LoadProviderProfile runs, so a Change method called
        /// before that would throw.
        /// </summary>
        private ProviderProfile currentProfile;
        /// <summary>
        /// Working copy that starts empty and receives only the fields the user edits; unedited
        /// fields keep their defaults rather than the loaded values.
        /// </summary>
        private ProviderProfile modifiedProfile;
        readonly IUser user;

        /// <summary>
        /// Loaded along with the profile; ActivateLogicalAccess and RevokeLogicalAccess flip its
        /// Enabled flag in place.
        /// </summary>
        private LogicalAccess logicalAccess;
        /// <summary>
        /// Set only when Activate or Revoke actually changes the state, and never cleared, so
        /// toggling on and then off still triggers a save.
        /// </summary>
        private bool logicalAccessModified;
        private readonly IProfileModificationService profileModificationService;
        private readonly IAuditLog auditLog;
        /// <summary>
        /// True when the stored profile already had unverified changes at load; it picks which
        /// audit codes Submit writes.
        /// </summary>
        private bool pendingModifications;
        public Provider Provider
        {
            // Cast with as, so a parameter that is not a Provider gives null, and every later
            // Provider.IEN access throws.
            get { return Parameter as Provider; }
        }

        public ProfileEditPresenter(IProviderProfileService providerProfileService, IDataValidation dataValidation, IUser user, IProfileModificationService profileModificationService, IAuditLog auditLog)
        {
            this.providerProfileService = providerProfileService;
            this.dataValidation = dataValidation;
            this.user = user;
            this.profileModificationService = profileModificationService;
            modifiedProfile = new ProviderProfile();
            logicalAccessModified = false;
            this.auditLog = auditLog;
        }

        protected override void OnViewAttached()
        {
            // Loads before the base call so that currentProfile exists and the view holds the
            // stored values before anything else runs.
            LoadProviderProfile();
            base.OnViewAttached();
        }
        
        public bool Submit()
        {
            // Runs first so the certificate entry is settled before UpdateProfile applies the
            // queued changes.
            UpdateCertModificationStatus();
            var result =SaveProviderProfile();
            // Logical access is saved after the profile, whether or not the profile update
            // succeeded.
            if (logicalAccessModified) SaveLogicalAccess();

            // Four audit codes: the update outcome picks the pair, and whether changes were
            // already pending at load picks the code within it.
            if (result)
                auditLog.Audit(pendingModifications ? Constants.AuditEvents.Provider.EditSuccess : Constants.AuditEvents.Provider.CreateSuccess, Provider.IEN, Provider.Name);
            else
                auditLog.Audit(pendingModifications ? Constants.AuditEvents.Provider.EditFailure : Constants.AuditEvents.Provider.CreateFailure, Provider.IEN, Provider.Name);
            
            return result;
        }
        
        public void Cancel() { }

        public bool CanSubmit()
        {
            string error = string.Empty;
            // Short-circuits at the first failing number. Each message overwrites error and is
            // dropped, so only the boolean reaches the caller. The values checked come from
            // modifiedProfile, so a number the user never touched is checked at its default.
            return ValidateDeaNumber(modifiedProfile.DeaNumber, out error)
                && ValidateDeaXNumber(modifiedProfile.DeaXNumber, out error)
                && ValidateVANumber(modifiedProfile.VANumber, out error);
        }

        public bool ValidateForm(out string message)
        {
            // Unlike CanSubmit, hands all three numbers plus the provider's IEN to the injected
            // validation service, which fills message.
            return dataValidation.Validate(Provider.IEN, modifiedProfile.DeaNumber, modifiedProfile.VANumber,
                modifiedProfile.DeaXNumber, out message);
        }

        private void AddToModifiedData(string propertyName, object value)
        {
            // Looks up the property by name, so propertyName must exactly match a public
            // ProviderProfile property; a misspelling gives null and GetValue throws.
            var profile = typeof (ProviderProfile);
            var property = profile.GetProperty(propertyName);
            var currentValue = property.GetValue(currentProfile, null);
            // Only properties carrying a Fileman attribute are tracked; without the attribute the
            // edit is ignored here.
            var attribute = property.GetPropertyAttribute<FilemanAttribute>();

            if (attribute != null)
            {
                // Example: the stored DeaNumber is A1 and the user types B2, so an entry with old
                // data A1 and new data B2 is added under the attribute's field number. Typing A1
                // back removes that entry. A null value also removes it, so clearing a field
                // withdraws the change rather than recording an empty one.
                if (value != null && !value.Equals(currentValue))
                    profileModificationService.AddModification(new DataEntry
                        {
                            ProviderIEN = currentProfile.IEN,
                            Field = attribute.Number,
                            FieldName = attribute.Name,
                            ModifiedBy = user.IEN,
                            OldData = (currentValue != null) ? currentValue.ToString() : string.Empty,
                            NewData = value.ToString()
                        });
                else
                    profileModificationService.RemoveModification(attribute.Number);
            }
        }

        #region Change
        public void ChangeDeaNumber(string text)
        {
            modifiedProfile.DeaNumber = text;
            AddToModifiedData("DeaNumber", text);
        }

        public void ChangeDeaNumberExpiry(DateTime? date)
        {
            // Two separate FilemanDate objects are built, so whether the change registers depends
            // on FilemanDate.Equals comparing values rather than references.
            modifiedProfile.DeaExpirationDate = new FilemanDate{Value = date};
            AddToModifiedData("DeaExpirationDate", new FilemanDate { Value = date });
        }

        public void ChangeVANumber(string text)
        {
            modifiedProfile.VANumber = text;
            AddToModifiedData("VANumber", text);
        }

        public void ChangeCertSerial(string text)
        {
            // The order relative to the assignment does not matter, because the comparison is
            // against currentProfile, not modifiedProfile.
            AddToModifiedData("CertSerial", text);
            modifiedProfile.CertSerial = text;
        }

        public void ChangeThumbprint(string text)
        {
            AddToModifiedData("CertThumbprint", text);
            modifiedProfile.CertThumbprint = text;
        }

        public void ChangeCRL(string text)
        {
            // The text is formatted first, and that formatted value is both stored and compared
            // with the stored CRL.
            string crl = Util.RevocationListFormatter.ParseCrlList(text);

            modifiedProfile.CertCRL = crl;
            AddToModifiedData("CertCRL", crl);
        }

        public void ChangeCertExpiration(DateTime? expiration)
        {
            // Passes the date as a short date string, or null when cleared, which removes any
            // pending expiration entry.
            AddToModifiedData("CertExpiration", expiration.HasValue ? expiration.Value.ToShortDateString() : null);
            modifiedProfile.CertExpiration = expiration;
        }

        public void ChangeCertPublicKey(string pubKey)
        {
            modifiedProfile.CertPubKey = pubKey;
            AddToModifiedData("CertPubKey", pubKey);
        }

        public void ChangeCertIssuedTo(string issuedTo)
        {
            // Stored only in the working profile; no change entry is queued.
            modifiedProfile.CertIssuedTo = issuedTo;
        }

        public void ChangeCertIssuedBy(string issuedBy)
        {
            modifiedProfile.CertIssuer = issuedBy;
        }

        public void ChangeAuthorizedToWriteMedOrders(bool status)
        {
            // The explicit conversion turns the check box state into the Fileman boolean form so
            // it can be compared with the stored value.
            var fileStatus = (FilemanBoolean)status;
            modifiedProfile.AuthorizedToWriteMedOrders = fileStatus;
            AddToModifiedData("AuthorizedToWriteMedOrders", fileStatus);
        }

        public void ChangeDeaXNumber(string text)
        {
            modifiedProfile.DeaXNumber = text;
            AddToModifiedData("DeaXNumber", text);
        }

        public void ChangeScheduleIINarcotic(bool status)
        {
            // Same pattern in every schedule method: queue against the stored value, then set the
            // working copy.
            var fileChecked = (FilemanBoolean)status;
            AddToModifiedData("ScheduleIINarcotic", fileChecked);

            modifiedProfile.ScheduleIINarcotic = status;
        }

        public void ChangeScheduleIINonNarcotic(bool status)
        {
            var fileChecked = (FilemanBoolean)status;
            AddToModifiedData("ScheduleIINonNarcotic", fileChecked);
 
            modifiedProfile.ScheduleIINonNarcotic  = status;
        }

        public void ChangeScheduleIIINarcotic(bool status)
        {
            var fileChecked = (FilemanBoolean)status;
            AddToModifiedData("ScheduleIIINarcotic", fileChecked);

            modifiedProfile.ScheduleIIINarcotic = status;
        }

        public void ChangeScheduleIIINonNarcotic(bool status)
        {
            FilemanBoolean fileChecked = status;
            AddToModifiedData("ScheduleIIINonNarcotic", fileChecked);
 
            modifiedProfile.ScheduleIIINonNarcotic = status;
        }

        public void ChangeScheduleIV(bool status)
        {
            FilemanBoolean fileChecked = status;
            AddToModifiedData("ScheduleIV", fileChecked);

            modifiedProfile.ScheduleIV = status;
        }

        public void ChangeScheduleV(bool status)
        {
            FilemanBoolean fileChecked = status;
            AddToModifiedData("ScheduleV", fileChecked);

            modifiedProfile.ScheduleV = status;
        }
        #endregion

        #region Validators
        public bool ValidateDeaNumber(string text, out string errorMsg)
        {
            // A fresh validator per call; the error message comes back through errorMsg for the
            // view to show.
            var validator = new DeaNumberValidator();
            return validator.Validate(text, out errorMsg);
        }

        public bool ValidateDeaXNumber(string text, out string errorMsg)
        {
            var validator = new DeaXNumberValidator();

            return validator.Validate(text, out errorMsg);
        }

        public bool ValidateVANumber(string text, out string errorMsg)
        {
            var validator = new VaNumberValidator();

            return validator.Validate(text, out errorMsg);
        }

        public bool ValidateSubjectAlternativeName(string text, out string errorMsg)
        {
            var validator = new SubjectAlternativeNameValidator();
            return validator.Validate(text, out errorMsg);
        }

        public bool ValidateSecureId(string serial, string thumbprint, string crl, out string errorMsg)
        {
            // Serial, thumbprint and CRL are checked together as one set.
            var validator = new SecureIdValidator();
            return validator.Validate(serial, thumbprint, crl, out errorMsg);
        }
        #endregion

        #region Logical Access
        public void ActivateLogicalAccess()
        {
            // Only a real state change marks logical access as modified and pushes the updated
            // object back to the view.
            if (!logicalAccess.Enabled)
            {
                logicalAccessModified = true;
                logicalAccess.Enabled = true;
                View.LogicalAccess = logicalAccess;
            }
        }

        public void RevokeLogicalAccess()
        {
            if (logicalAccess.Enabled)
            {
                logicalAccessModified = true;
                logicalAccess.Enabled = false;
                View.LogicalAccess = logicalAccess;
            }
        }
        #endregion

        #region Private
        private void LoadProviderProfile()
        {
            // Fetches the profile together with its unverified changes and the logical access
            // record in one call.
            ProviderProfileWithPendingChanges result = providerProfileService.GetUnverifiedProfile(Provider.IEN);

            pendingModifications = result.Modifications.Count > 0;
            
            currentProfile = result.Profile;
            logicalAccess = result.LogicalAccess;
            View.ProviderName = Provider.Name;
            View.AuthorizedToWriteMedOrders = currentProfile.AuthorizedToWriteMedOrders;
            View.DEANumber = currentProfile.DeaNumber;
            View.VANumber = currentProfile.VANumber;
            // DeaExpirationDate is dereferenced, so the service must return a non-null FilemanDate
            // here.
            View.DEAExpirationDate = currentProfile.DeaExpirationDate.Value;
            View.DeaXNumber = currentProfile.DeaXNumber;
            View.ScheduleIINarcotic = currentProfile.ScheduleIINarcotic;
            View.ScheduleIINonNarcotic = currentProfile.ScheduleIINonNarcotic;
            View.ScheduleIIINarcotic = currentProfile.ScheduleIIINarcotic;
            View.ScheduleIIINonNarcotic = currentProfile.ScheduleIIINonNarcotic;
            View.ScheduleIV = currentProfile.ScheduleIV;
            View.ScheduleV = currentProfile.ScheduleV;
            View.LogicalAccess = logicalAccess;
            View.CertSerial = currentProfile.CertSerial;
            View.CertThumbprint = currentProfile.CertThumbprint;
            View.CertCRL = currentProfile.CertCRL;
            View.CertExpiration = currentProfile.CertExpiration;
            View.CertIssuedTo = currentProfile.CertIssuedTo;
            View.CertIssuer = currentProfile.CertIssuer;
            // With pending changes, only the user who made the first one may edit; with none,
            // anyone can.
            if (pendingModifications)
            {
                DataEntry firstChange = result.Modifications.First();
                View.CanEditProfile = firstChange.ModifiedByIEN == user.IEN;
            }
            else View.CanEditProfile = true;
        }

        /// <summary>
        /// Clears certificate modifications when the certificate is unchanged,
        /// otherwise records the modified certificate.
        /// </summary>
        private void UpdateCertModificationStatus()
        {
            if (currentProfile.Certificate.Equals(modifiedProfile.Certificate))
            {
                profileModificationService.ClearCertificateModifications();
            }
            else
            {
                profileModificationService.SetCertificate(modifiedProfile.Certificate);
            }
        }

        /// <summary>
        /// Without a serial there is no certificate to check; otherwise
        /// the service checks the certificate serial.
        /// </summary>
        public bool CanAssignCert(out string error)
        {
            if (string.IsNullOrEmpty(modifiedProfile.CertSerial))
            {
                error = null;
                return true;
            }
            // Passes the edited serial with this provider's IEN; the service sets error when it
            // refuses.
            return providerProfileService.CanAssignCert(modifiedProfile.CertSerial, currentProfile.IEN,
                out error);
        }

        private bool SaveProviderProfile()
        {
            // Asks the modification service to apply the queued entries for this provider; its
            // result is what Submit audits.
            bool updated = profileModificationService.UpdateProfile(currentProfile.IEN);
            // The logical access audit is written only when access was toggled. Its code depends
            // on the new enabled state and on whether the profile update succeeded, and it is
            // written before SaveLogicalAccess runs.
            if (!logicalAccessModified) return updated;
            if (updated)
            {
                auditLog.Audit(logicalAccess.Enabled ? Constants.AuditEvents.Provider.ActivateSuccess : Constants.AuditEvents.Provider.RevokeSuccess, Provider.IEN, Provider.Name, string.Empty);
            }
            else
            {
                auditLog.Audit(logicalAccess.Enabled ? Constants.AuditEvents.Provider.ActivateFailure : Constants.AuditEvents.Provider.RevokeFailure, Provider.IEN, Provider.Name, string.Empty);
            }
            return updated;
        }

        private void SaveLogicalAccess()
        {
            // Sends the whole logical access object, with its current Enabled value, for this
            // provider.
            providerProfileService.UpdateLogicalAccessControl(Provider.IEN, logicalAccess);
        }
        
        #endregion
    }
}
