/*
 * Windows Forms dialog that shows a verifier's signing certificate and lets staff pick another
 * through a context menu. Each field setter writes its text box and forwards the value to the
 * presenter, so the presenter's working copy follows what is shown. Certificate selection comes
 * from the secure identity provider. It is filtered by the verifier's name or not, depending on
 * the menu item chosen. OK runs the presenter's checks in order, and any failure sets DialogResult
 * to None so the dialog stays open.
 */
namespace EvneRix.VerifierEdit
{
    using Common;
    using Core;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using SecureID;
    internal partial class VerifierEditView : BaseView<VerifierEditPresenter>, IVerifierEditView
    {
        private readonly ISecureIdentityProvider secureIdProvider;
        private readonly INotificationService notificationService;

        public string VerifierName { set => this.labelProvider.Text = value; }
        /// <summary>
        /// Thumbprint, serial and CRL setters also rerun validation, so the error icon always
        /// reflects the latest trio.
        /// </summary>
        public string CertThumbprint { set {
                this.textBoxCertThumprint.Text = value;
                Presenter.ChangeThumbprint(value);
                textBoxCertIssuedTo_Validating(this, new System.ComponentModel.CancelEventArgs());
            } }
        public string CertSerial { set {
                this.textBoxCertSerial.Text = value;
                Presenter.ChangeCertSerial(value);
                textBoxCertIssuedTo_Validating(this, new System.ComponentModel.CancelEventArgs());
            } }
        public string CertCRL { set {
                this.textBoxCertCRL.Text = value;
                Presenter.ChangeCRL(value);
                textBoxCertIssuedTo_Validating(this, new System.ComponentModel.CancelEventArgs());
            } }
        /// <summary>
        /// A null expiration leaves the box empty.
        /// </summary>
        public DateTime? CertExpiration { set {
                this.textBoxCertExpiration.Text = value?.ToShortDateString();
                Presenter.ChangeCertExpiration(value);
            } }
        /// <summary>
        /// The only readable field; Submit reads it through the view interface.
        /// </summary>
        public string CertIssuedTo { get => this.textBoxCertIssuedTo.Text; set {
                this.textBoxCertIssuedTo.Text = value;
                Presenter.ChangeCertIssuedTo(value);
            } }
        public string CertIssuer { set { 
                this.textBoxCertIssuer.Text = value; 
                Presenter.ChangeCertIssuedBy(value);
            } }

        public bool CanEditProfile
        {
            set
            {
                // One flag enables or disables both OK and certificate selection.
                this.buttonOK.Enabled = this.buttonCertSelect.Enabled = value;
                if (!value)
                {
                    this.notificationService.Info(Constants.Messages.ProfileEditMessage,"Edit Disabled");
                }
            }
        }
        public VerifierEditView(INotificationService notificationService, ISecureIdentityProvider secureIdProvider)
            : base()
        {
            InitializeComponent();
            this.notificationService = notificationService;
            this.secureIdProvider = secureIdProvider;
        }
        /// <summary>
        /// The form closes only when this handler ends by setting DialogResult to OK; the button
        /// itself carries none, since setting one closes a modal form under Mono before a failed
        /// check could reset it to None. The checks run in this order: secure ID, assignability,
        /// ESig, then Submit.
        /// </summary>
        protected void buttonOK_Click(object sender, EventArgs e)
        {
            var serial = this.textBoxCertSerial.Text;
            var thumbprint = this.textBoxCertThumprint.Text;
            var crl = this.textBoxCertCRL.Text;
            if (!Presenter.ValidateSecureId(serial, thumbprint, crl, out var validationError))
            {
                // The icon is anchored to the select button because the certificate text boxes are
                // read-only.
                this.errorProviderPersonalIdentifier.SetError(this.buttonCertSelect, validationError);
                this.DialogResult = DialogResult.None;
                return;
            }
            if (!Presenter.CanAssignCert(out var error))
            {
                notificationService.Error(error, "Certificate Cannot Be Assigned");
                this.DialogResult = DialogResult.None;
                return;
            }

            // No message is shown here when the ESig is missing.
            if (!Presenter.CanSubmit())
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            if (!Presenter.Submit())
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Clears the icon and then sets it again only on failure. The event args are never
        /// cancelled, so focus is never held.
        /// </summary>
        private void textBoxCertIssuedTo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.errorProviderPersonalIdentifier.Clear();
            if (!Presenter.ValidateSecureId(this.textBoxCertSerial.Text, this.textBoxCertThumprint.Text, this.textBoxCertCRL.Text, out var validationError))
                this.errorProviderPersonalIdentifier.SetError(this.buttonCertSelect, validationError);
        }
        private void SelectCert(bool filterByProviderName)
        {
            string[] filterByNames = null;
            // Splits the shown name on spaces and commas and drops empty parts, for example
            // "DOE,JANE" gives "DOE" and "JANE".
            if (filterByProviderName) filterByNames = this.labelProvider.Text.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                var secureId = secureIdProvider.RequestSecureIdentity(filterByNames);
                // A null result leaves every field as it was.
                if (secureId != null)
                {
                    CertThumbprint = secureId.Thumbprint;
                    CertSerial = secureId.SerialNumber;
                    CertCRL = secureId.CRL;
                    CertExpiration = secureId.Expiration;
                    CertIssuedTo = secureId.IssuedTo;
                    CertIssuer = secureId.Issuer;
                    // The setters above already forwarded these values, so these calls repeat them
                    // with the same text. The public key has no view field, so ChangeCertPublicKey
                    // is its only path to the presenter.
                    Presenter.ChangeThumbprint(this.textBoxCertThumprint.Text);
                    Presenter.ChangeCertSerial(this.textBoxCertSerial.Text);
                    Presenter.ChangeCRL(this.textBoxCertCRL.Text);
                    Presenter.ChangeCertExpiration(secureId.Expiration);
                    Presenter.ChangeCertPublicKey(secureId.PublicKey);
                    Presenter.ChangeCertIssuedTo(secureId.IssuedTo);
                    Presenter.ChangeCertIssuedBy(secureId.Issuer);
                }
            } 
            catch(Exception ex) { 
                // Any provider failure is shown to the user and leaves the fields unchanged.
                this.notificationService.Error(ex.Message, "Could not retrieve certificate");
            }
        }

        private void buttonCertSelect_Click(object sender, EventArgs e)
        {
            // Passes null so the menu opens at the button's bottom-left corner instead of at the
            // pointer.
            this.buttonCertSelect_MouseDown(this, null);
        }

        private void ctxtMenuSelectCert_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Highlights the first item, which is the verifier-filtered list, each time the menu
            // opens.
            this.ctxtMenuSelectCert.Items[0].Select();
        }

        private void ctxtMenuSelectCert_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.ctxtMenuSelectCert.Close();
            if (e.ClickedItem == mnuCertsForEveryone)
            {
                SelectCert(false);
            }
            else if (e.ClickedItem == mnuCertsForVerifier)
            {
                SelectCert(true);
            }
            else
            {
                throw new NotImplementedException("Clicked item does not have an associated handler.");
            }
        }

        private void buttonCertSelect_MouseDown(object sender, MouseEventArgs e)
        {
            // With a mouse event the menu opens at the click point within the button.
            var pos = e?.Location ?? new Point(0, this.buttonCertSelect.Height);
            this.ctxtMenuSelectCert.Show(this.buttonCertSelect, pos);
        }

        private void VerifierEditView_Shown(object sender, EventArgs e)
        {
            this.textBoxCertSerial.Focus();
            this.buttonOK.Focus();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Presenter.Cancel();
        }

    }
}
