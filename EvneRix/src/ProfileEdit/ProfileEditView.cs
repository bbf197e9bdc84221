/*
 * A passive view for the profile editor: the presenter pushes values in through write-only
 * properties, and each control's change event sends the user's edits back through the matching
 * Presenter.Change call. Many setters therefore echo back to the presenter, because assigning Text
 * or Checked raises the control's change event when the value actually differs. Certificate
 * assignment runs from the select button to a context menu, then to SelectCert, which asks the
 * secure identity provider for a certificate and fills the Cert properties. OK runs a fixed chain
 * of checks and prompts before Submit. Presenter must be attached before values are pushed or
 * controls are edited, since most handlers call it without a null check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using EvneRix.Common;
using EvneRix.Core;
using EvneRix.Controls;
using EvneRix.SecureID;

namespace EvneRix.ProfileEdit
{
    internal partial class ProfileEditView : BaseView<ProfileEditPresenter>, IProfileEditView
    {
        #region Private fields

        /// <summary>
        /// Used for the informational, warning and error messages and for the yes/no questions
        /// asked before saving.
        /// </summary>
        private readonly INotificationService notificationService;
        /// <summary>
        /// Asked by SelectCert for a certificate, optionally narrowed by subject filters taken from
        /// the provider name.
        /// </summary>
        private readonly ISecureIdentityProvider secureIdProvider;

        #endregion

        #region IProfileEditView Members
        /// <summary>
        /// Write-only. Checking the box raises CheckedChanged, which passes the value back to the
        /// presenter through checkBoxAuthMedOrders_CheckedChanged.
        /// </summary>
        public bool AuthorizedToWriteMedOrders
        {
            set { checkBoxAuthMedOrders.Checked = value; }
        }

        /// <summary>
        /// Assigning Text raises TextChanged when the value differs, so the pushed number is also
        /// reported back through Presenter.ChangeDeaNumber.
        /// </summary>
        public string DEANumber
        {
            set { textBoxDeaNumber.Text = value; }
        }

        public string VANumber
        {
            set { textBoxVaNumber.Text = value; }
        }

        /// <summary>
        /// A null value is passed straight to the date picker. Any resulting ValueChanged reaches
        /// datePickerEx_ValueChanged, which tolerates a missing presenter.
        /// </summary>
        public DateTime? DEAExpirationDate
        {
            set { datePickerEx.Value = value; }
        }

        public string DeaXNumber
        {
            set
            {
                textBoxDeaXNumber.Text = value;
            }
        }

        public bool ScheduleIINarcotic
        {
            set
            {
                checkBoxSchduleIINarcotic.Checked = value;
            }
        }

        public bool ScheduleIINonNarcotic
        {
            set
            {
                checkBoxSchduleIINonNarcotic.Checked = value;
            }
        }

        public bool ScheduleIIINarcotic
        {
            set
            {
                checkBoxSchduleIIINarcotic.Checked = value;
            }
        }

        public bool ScheduleIIINonNarcotic
        {
            set
            {
                checkBoxSchduleIIINonNarcotic.Checked = value;
            }
        }

        public bool ScheduleIV
        {
            set
            {
                checkBoxSchduleIV.Checked = value;
            }
        }

        public bool ScheduleV
        {
            set
            {
                checkBoxSchduleV.Checked = value;
            }
        }
        
        public string ProviderName
        {
            set
            {
                labelProvider.Text = value;
            }
        }

        /// <summary>
        /// Updates the read-only box, tells the presenter, then reruns the certificate check so the
        /// error icon on the select button matches the new value. The CancelEventArgs result is
        /// ignored.
        /// </summary>
        public string CertThumbprint
        {
            set
            {
                textBoxCertThumbprint.Text = value;
                Presenter.ChangeThumbprint(value);
                textBoxCertSerial_Validating(this, new CancelEventArgs());
            }
        }

        /// <summary>
        /// Same pattern as CertThumbprint. SelectCert sets thumbprint, then serial, then CRL, so
        /// only the check run by the CRL setter sees all three new values.
        /// </summary>
        public string CertSerial
        {
            set
            {
                textBoxCertSerial.Text = value;
                Presenter.ChangeCertSerial(value);
                textBoxCertSerial_Validating(this, new CancelEventArgs());
            }
        }

        public string CertCRL
        {
            set
            {
                textBoxCertCRL.Text = value;
                Presenter.ChangeCRL(value);
                textBoxCertSerial_Validating(this, new CancelEventArgs());
            }
        }

        /// <summary>
        /// A null expiration clears the box. Otherwise the date is shown in the current culture's
        /// short date format.
        /// </summary>
        public DateTime? CertExpiration
        {
            set 
            {
                textBoxCertExpiration.Text = value?.ToShortDateString();
                Presenter.ChangeCertExpiration(value);
            }
        }

        /// <summary>
        /// No field displays the public key; it is only forwarded to the presenter.
        /// </summary>
        public string CertPublicKey
        {
            set
            {
                Presenter.ChangeCertPublicKey(value);
            }
        }

        public string CertIssuedTo
        {
            set
            {
                textBoxCertIssuedTo.Text = value;
                Presenter.ChangeCertIssuedTo(value);
            }
        }

        public string CertIssuer
        {
            set
            {
                textBoxCertIssuer.Text = value;
                Presenter.ChangeCertIssuedBy(value);
            }
        }

        /// <summary>
        /// The value must not be null because Enabled is read directly. Radios are set only when
        /// not already checked, so a change event fires only on a real change. The two radios share
        /// a group box, so checking Inactive unchecks Active, and radioEpcsEnabled_CheckedChanged
        /// then revokes access. If neither radio was checked and access is disabled, Active does
        /// not change, so no revoke call is made.
        /// </summary>
        public Models.LogicalAccess LogicalAccess
        {
            set
            {
                var la = value;
                if (la.Enabled)
                {
                    if (!radioEpcsEnabled.Checked)
                        radioEpcsEnabled.Checked = true;
                }
                else
                {
                    if (!radioEpcsDisabled.Checked)
                        radioEpcsDisabled.Checked = true;
                }
            }
        }


        /// <summary>
        /// False disables saving and certificate selection and shows a notice each time it is set.
        /// Cancel stays available in both cases.
        /// </summary>
        public bool CanEditProfile
        {
            set
            {
                if (!value)
                {
                    buttonOK.Enabled = false;
                    buttonCertSelect.Enabled = false;
                    notificationService.Info(Constants.Messages.ProfileEditMessage, "Edit Disabled");
                }
                else
                {
                    buttonOK.Enabled = true;
                    buttonCertSelect.Enabled = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Replaces the designer's date range with one based on the day the form is built: ten
        /// years back and 39 months (three years and three months) ahead.
        /// </summary>
        public ProfileEditView(INotificationService notificationService, ISecureIdentityProvider secureIdProvider)
        {
            InitializeComponent();

            this.datePickerEx.MinDate = DateTime.Today.AddYears(-10);
            this.datePickerEx.MaxDate = DateTime.Today.AddMonths(39);
            this.notificationService = notificationService;
            this.secureIdProvider = secureIdProvider;
        }


        #region UI event handlers
        /// <summary>
        /// The handler is only wired to its own checkbox, so the cast always yields that checkbox.
        /// </summary>
        private void checkBoxSchduleIINarcotic_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as CheckBox;
            Presenter.ChangeScheduleIINarcotic(checkbox.Checked);
        }       

        private void checkBoxSchduleIINonNarcotic_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as CheckBox;
            Presenter.ChangeScheduleIINonNarcotic(checkbox.Checked);
        }

        private void checkBoxSchduleIIINarcotic_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as CheckBox;
            Presenter.ChangeScheduleIIINarcotic(checkbox.Checked);
        }

        private void checkBoxSchduleIIINonNarcotic_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as CheckBox;
            Presenter.ChangeScheduleIIINonNarcotic(checkbox.Checked);
        }

        private void checkBoxSchduleIV_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as CheckBox;
            Presenter.ChangeScheduleIV(checkbox.Checked);
        }

        private void checkBoxSchduleV_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as CheckBox;
            Presenter.ChangeScheduleV(checkbox.Checked);
        }

        /// <summary>
        /// Uses a null-conditional call so a date change raised before a presenter is attached is
        /// ignored.
        /// </summary>
        private void datePickerEx_ValueChanged(object sender, EventArgs e)
        {
            Presenter?.ChangeDeaNumberExpiry(datePickerEx.Value);
        }
        /// <summary>
        /// The form closes only when this handler ends by setting DialogResult to OK; the button
        /// itself carries no DialogResult, since setting one closes a modal form under Mono before
        /// a branch could reset it to None. The checks run in order: submit readiness,
        /// whole-form validation, a past expiry date, a missing DEA and VA number, a missing
        /// certificate, certificate assignment, then Submit. The first failure, or a No answer,
        /// keeps the dialog open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (!Presenter.CanSubmit())
            {
                DialogResult = DialogResult.None;
                // Reruns the three field validators so their error icons appear even for fields
                // the user never tabbed out of. The out variable msg is reused for each check.
                if (!Presenter.ValidateDeaNumber(textBoxDeaNumber.Text, out var msg))
                    errorProviderDeaNumber.SetError(textBoxDeaNumber, msg);
                if (!Presenter.ValidateDeaXNumber(textBoxDeaXNumber.Text, out msg))
                    errorProviderDeaXNumber.SetError(textBoxDeaXNumber, msg);
                if (!Presenter.ValidateVANumber(textBoxVaNumber.Text, out msg))
                    errorProviderVANumber.SetError(textBoxVaNumber, msg);
                return;
            }
            if (!Presenter.ValidateForm(out var errorMessage))
            {
                notificationService.Warn(errorMessage, "Validation Failed");
                DialogResult = DialogResult.None;
                return;
            }

            // A past expiry date only asks the user; answering Yes lets saving continue.
            if (datePickerEx.Value != null && datePickerEx.Value < DateTime.Today)
            {
                if (notificationService.AskUser(QuestionType.YesNo,
                    Constants.Messages.DeaExpirationDateMessage,
                    "DEA Expiration Date") == QuestionResponse.No)
                {
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            // Trimming makes whitespace-only entries count as empty. The prompt appears only when
            // both the DEA and VA numbers are blank.
            if (string.IsNullOrEmpty(textBoxDeaNumber.Text?.Trim()) && string.IsNullOrEmpty(textBoxVaNumber.Text?.Trim()))
            {
                if (notificationService.AskUser(QuestionType.YesNo,
                    Constants.Messages.ContinueWithoutDeaVaNumbers,
                    "No DEA# / VA#") == QuestionResponse.No)
                {
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            // A failed certificate check does not block saving; the user may continue without a
            // signing certificate.
            if (!Presenter.ValidateSecureId(textBoxCertSerial.Text, textBoxCertThumbprint.Text, textBoxCertCRL.Text, out var secureIdErrorMessage))
            {
                if (notificationService.AskUser(QuestionType.YesNo, Constants.Messages.ContinueWithoutCertificate, "No Signing Certificate Selected")
                    == QuestionResponse.No)
                {
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            // Unlike the prompts above, this failure always stops saving and shows an error.
            if (!Presenter.CanAssignCert(out var secureIdAssignmentMessage))
            {
                notificationService.Error(secureIdAssignmentMessage, "Certificate Cannot Be Assigned");
                DialogResult = DialogResult.None;
                return;
            }

            if (!Presenter.Submit())
            {
                DialogResult = DialogResult.None;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void buttonActivate_Click(object sender, EventArgs e)
        {
            Presenter.ActivateLogicalAccess();
        }

        private void buttonRevoke_Click(object sender, EventArgs e)
        {
            Presenter.RevokeLogicalAccess();
        }
        /// <summary>
        /// Every keystroke is forwarded to the presenter. The designer sets upper-case character
        /// casing, so the text arrives upper-cased.
        /// </summary>
        private void textBoxDeaNumber_TextChanged(object sender, EventArgs e)
        {
            Presenter.ChangeDeaNumber(textBoxDeaNumber.Text);
        }
        /// <summary>
        /// Clears the old error first so a corrected value loses its icon. e.Cancel is never set,
        /// so focus may still leave an invalid field.
        /// </summary>
        private void textBoxDeaNumber_Validating(object sender, CancelEventArgs e)
        {
            errorProviderDeaNumber.Clear();
            if (!Presenter.ValidateDeaNumber(textBoxDeaNumber.Text, out var msg))
                errorProviderDeaNumber.SetError(textBoxDeaNumber, msg);
        }
        private void textBoxDeaXNumber_Validating(object sender, CancelEventArgs e)
        {
            errorProviderDeaXNumber.Clear();
            if (!Presenter.ValidateDeaXNumber(textBoxDeaXNumber.Text, out var msg))
                errorProviderDeaXNumber.SetError(textBoxDeaXNumber, msg);
        }
        private void textBoxVaNumber_Validating(object sender, CancelEventArgs e)
        {
            errorProviderVANumber.Clear();
            if (!Presenter.ValidateVANumber(textBoxVaNumber.Text, out var msg))
                errorProviderVANumber.SetError(textBoxVaNumber, msg);
        }

        private void textBoxDeaXNumber_TextChanged(object sender, EventArgs e)
        {
            Presenter.ChangeDeaXNumber(textBoxDeaXNumber.Text);
        }

        private void textBoxVaNumber_TextChanged(object sender, EventArgs e)
        {
            Presenter.ChangeVANumber(textBoxVaNumber.Text);
        }

        private void checkBoxAuthMedOrders_CheckedChanged(object sender, EventArgs e)
        {
            Presenter.ChangeAuthorizedToWriteMedOrders(checkBoxAuthMedOrders.Checked);
        }
        
        /// <summary>
        /// The Cancel button does not cause validation, so the field Validating handlers do not run
        /// when cancelling.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Presenter.Cancel();
        }


        /// <summary>
        /// Shared by the Issued To box's Validating event and by the certificate setters. The error
        /// is attached to the select button because the certificate boxes are read-only.
        /// </summary>
        private void textBoxCertSerial_Validating(object sender, CancelEventArgs e)
        {
            errorProviderPersonalIdentifier.Clear();
            string msg;
            if (!Presenter.ValidateSecureId(textBoxCertSerial.Text, textBoxCertThumbprint.Text, textBoxCertCRL.Text, out msg))
            {
                errorProviderPersonalIdentifier.SetError(buttonCertSelect, msg);
            }
        }

        /// <summary>
        /// With filtering on, the provider label is split on spaces and commas and empty pieces are
        /// dropped, so "DEMO,PROVIDER" yields "DEMO" and "PROVIDER". Without filtering, null is
        /// passed.
        /// </summary>
        private void SelectCert(bool filterByProviderName)
        {
            string[] subjectFilters = null;
            if (filterByProviderName)
                subjectFilters = labelProvider.Text.Split(new char[] {' ', ','}, StringSplitOptions.RemoveEmptyEntries);

            try
            {
                var result = secureIdProvider.RequestSecureIdentity(subjectFilters);
                // A null result, or a certificate whose serial equals the one already shown
                // (ordinal comparison), leaves every field unchanged.
                if (result != null && !string.Equals(result.SerialNumber, textBoxCertSerial.Text)) 
                {
                    this.CertThumbprint = result.Thumbprint;
                    this.CertSerial = result.SerialNumber;
                    this.CertCRL = result.CRL;
                    this.CertExpiration = result.Expiration;
                    this.CertIssuedTo = result.IssuedTo;
                    this.CertIssuer = result.Issuer;               


                    Presenter.ChangeThumbprint(textBoxCertThumbprint.Text);
                    Presenter.ChangeCertSerial(textBoxCertSerial.Text);
                    Presenter.ChangeCRL(textBoxCertCRL.Text);
                    Presenter.ChangeCertExpiration(result.Expiration);
                    Presenter.ChangeCertPublicKey(result.PublicKey);
                    Presenter.ChangeCertIssuedTo(result.IssuedTo);
                    Presenter.ChangeCertIssuedBy(result.Issuer);
                }
            }
            catch (Exception ex)
            {
                notificationService.Error(ex.Message, "Could not retrieve certificate");
            }
        }
        /// <summary>
        /// Closes the menu before the certificate request starts. Any item other than the two known
        /// entries throws.
        /// </summary>
        private void ctxtMenuSelectCert_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ctxtMenuSelectCert.Close();
            if (e.ClickedItem == mnuCertsForEveryone)
            {
                SelectCert(false);
                return;
            }
            if (e.ClickedItem == mnuCertsForProvider)
            {
                SelectCert(true);
                return;
            }
            throw new NotImplementedException($"Clicked item does not have an associated handler");
        }

        /// <summary>
        /// Shows the menu at the mouse position. When the event arguments are null, as when called
        /// from the Click handler, the menu opens at the button's lower-left corner.
        /// </summary>
        private void buttonCertSelect_MouseDown(object sender, MouseEventArgs e)
        {
            var location = e?.Location ?? new Point(0, buttonCertSelect.Height);
            ctxtMenuSelectCert.Show(buttonCertSelect, location);
        }
        /// <summary>
        /// Focus ends on the OK button when the form first appears.
        /// </summary>
        private void ProfileEditView_Shown(object sender, EventArgs e)
        {
            textBoxCertSerial.Focus();
            buttonOK.Focus();
        }

        /// <summary>
        /// Only checks boxes; nothing here clears them. Each box that was unchecked raises
        /// CheckedChanged, and its handler forwards the new value to the presenter.
        /// </summary>
        private void buttonSelectAllSchedules_Click(object sender, EventArgs e)
        {
            checkBoxSchduleV.Checked =
                checkBoxSchduleIV.Checked =
                checkBoxSchduleIIINonNarcotic.Checked =
                checkBoxSchduleIIINarcotic.Checked =
                checkBoxSchduleIINonNarcotic.Checked =
                checkBoxSchduleIINarcotic.Checked = true;
        }

        /// <summary>
        /// Fires when Active becomes either checked or unchecked, so it also handles the user
        /// choosing Inactive.
        /// </summary>
        private void radioEpcsEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (radioEpcsEnabled.Checked)
                Presenter.ActivateLogicalAccess();
            else
                Presenter.RevokeLogicalAccess();
        }

        /// <summary>
        /// Passes null event arguments so the menu opens below the button.
        /// </summary>
        private void buttonCertSelect_Click(object sender, EventArgs e)
        {
            buttonCertSelect_MouseDown(this, null);
        }

        /// <summary>
        /// Preselects the first item (the provider's certificates) so keyboard users can accept it
        /// directly.
        /// </summary>
        private void ctxtMenuSelectCert_Opening(object sender, CancelEventArgs e)
        {
            ctxtMenuSelectCert.Items[0].Select();
        }
#endregion
    }
}
