namespace EvneRix.VerifierEdit
{
    partial class VerifierEditView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctxtMenuSelectCert = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCertsForVerifier = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCertsForEveryone = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.grpBoxCertInfo = new System.Windows.Forms.GroupBox();
            this.labelCertIssuedTo = new System.Windows.Forms.Label();
            this.labelCertIssuer = new System.Windows.Forms.Label();
            this.buttonCertSelect = new System.Windows.Forms.Button();
            this.textBoxCertIssuer = new System.Windows.Forms.TextBox();
            this.textBoxCertIssuedTo = new System.Windows.Forms.TextBox();
            this.textBoxCertExpiration = new System.Windows.Forms.TextBox();
            this.labelCertExpiration = new System.Windows.Forms.Label();
            this.labelCertCRL = new System.Windows.Forms.Label();
            this.textBoxCertCRL = new System.Windows.Forms.TextBox();
            this.textBoxCertSerial = new System.Windows.Forms.TextBox();
            this.labelCertThumprint = new System.Windows.Forms.Label();
            this.textBoxCertThumprint = new System.Windows.Forms.TextBox();
            this.labelCertSerial = new System.Windows.Forms.Label();
            this.labelProvider = new System.Windows.Forms.Label();
            this.errorProviderPersonalIdentifier = new System.Windows.Forms.ErrorProvider(this.components);
            this.providerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ctxtMenuSelectCert.SuspendLayout();
            this.grpBoxCertInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderPersonalIdentifier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.providerBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // ctxtMenuSelectCert
            // 
            this.ctxtMenuSelectCert.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCertsForVerifier,
            this.mnuCertsForEveryone});
            this.ctxtMenuSelectCert.Name = "ctxtMenuSelectCert";
            this.ctxtMenuSelectCert.Size = new System.Drawing.Size(212, 70);
            this.ctxtMenuSelectCert.Opening += new System.ComponentModel.CancelEventHandler(this.ctxtMenuSelectCert_Opening);
            this.ctxtMenuSelectCert.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ctxtMenuSelectCert_ItemClicked);
            // 
            // mnuCertsForVerifier
            // 
            this.mnuCertsForVerifier.Name = "mnuCertsForVerifier";
            this.mnuCertsForVerifier.Size = new System.Drawing.Size(211, 22);
            this.mnuCertsForVerifier.Text = "Select from Verifier\'s Certs";
            // 
            // mnuCertsForEveryone
            // 
            this.mnuCertsForEveryone.Name = "mnuCertsForEveryone";
            this.mnuCertsForEveryone.Size = new System.Drawing.Size(211, 22);
            this.mnuCertsForEveryone.Text = "Select from All Certs";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOK.Location = new System.Drawing.Point(400, 202);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(73, 32);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(490, 202);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(73, 32);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // grpBoxCertInfo
            // 
            this.grpBoxCertInfo.Controls.Add(this.labelCertIssuedTo);
            this.grpBoxCertInfo.Controls.Add(this.labelCertIssuer);
            this.grpBoxCertInfo.Controls.Add(this.buttonCertSelect);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertIssuer);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertIssuedTo);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertExpiration);
            this.grpBoxCertInfo.Controls.Add(this.labelCertExpiration);
            this.grpBoxCertInfo.Controls.Add(this.labelCertCRL);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertCRL);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertSerial);
            this.grpBoxCertInfo.Controls.Add(this.labelCertThumprint);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertThumprint);
            this.grpBoxCertInfo.Controls.Add(this.labelCertSerial);
            this.grpBoxCertInfo.Location = new System.Drawing.Point(14, 58);
            this.grpBoxCertInfo.Name = "grpBoxCertInfo";
            this.grpBoxCertInfo.Size = new System.Drawing.Size(549, 113);
            this.grpBoxCertInfo.TabIndex = 27;
            this.grpBoxCertInfo.TabStop = false;
            this.grpBoxCertInfo.Text = "Signing Certificate";
            // 
            // labelCertIssuedTo
            // 
            this.labelCertIssuedTo.AutoSize = true;
            this.labelCertIssuedTo.Location = new System.Drawing.Point(10, 27);
            this.labelCertIssuedTo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelCertIssuedTo.Name = "labelCertIssuedTo";
            this.labelCertIssuedTo.Size = new System.Drawing.Size(54, 13);
            this.labelCertIssuedTo.TabIndex = 38;
            this.labelCertIssuedTo.Text = "Issued To";
            // 
            // labelCertIssuer
            // 
            this.labelCertIssuer.AutoSize = true;
            this.labelCertIssuer.Location = new System.Drawing.Point(29, 56);
            this.labelCertIssuer.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelCertIssuer.Name = "labelCertIssuer";
            this.labelCertIssuer.Size = new System.Drawing.Size(35, 13);
            this.labelCertIssuer.TabIndex = 37;
            this.labelCertIssuer.Text = "Issuer";
            // 
            // buttonCertSelect
            // 
            this.buttonCertSelect.ContextMenuStrip = this.ctxtMenuSelectCert;
            this.buttonCertSelect.Location = new System.Drawing.Point(342, 82);
            this.buttonCertSelect.Name = "buttonCertSelect";
            this.buttonCertSelect.Size = new System.Drawing.Size(175, 23);
            this.buttonCertSelect.TabIndex = 6;
            this.buttonCertSelect.Text = "Select Signing Certificate";
            this.buttonCertSelect.UseVisualStyleBackColor = true;
            this.buttonCertSelect.Click += new System.EventHandler(this.buttonCertSelect_Click);
            this.buttonCertSelect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonCertSelect_MouseDown);
            // 
            // textBoxCertIssuer
            // 
            this.textBoxCertIssuer.Location = new System.Drawing.Point(70, 53);
            this.textBoxCertIssuer.Name = "textBoxCertIssuer";
            this.textBoxCertIssuer.ReadOnly = true;
            this.textBoxCertIssuer.Size = new System.Drawing.Size(174, 20);
            this.textBoxCertIssuer.TabIndex = 2;
            this.textBoxCertIssuer.WordWrap = false;
            // 
            // textBoxCertIssuedTo
            // 
            this.textBoxCertIssuedTo.Location = new System.Drawing.Point(70, 24);
            this.textBoxCertIssuedTo.Name = "textBoxCertIssuedTo";
            this.textBoxCertIssuedTo.ReadOnly = true;
            this.textBoxCertIssuedTo.Size = new System.Drawing.Size(174, 20);
            this.textBoxCertIssuedTo.TabIndex = 1;
            this.textBoxCertIssuedTo.WordWrap = false;
            this.textBoxCertIssuedTo.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxCertIssuedTo_Validating);
            // 
            // textBoxCertExpiration
            // 
            this.textBoxCertExpiration.CausesValidation = false;
            this.textBoxCertExpiration.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxCertExpiration.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxCertExpiration.Location = new System.Drawing.Point(70, 82);
            this.textBoxCertExpiration.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCertExpiration.Name = "textBoxCertExpiration";
            this.textBoxCertExpiration.ReadOnly = true;
            this.textBoxCertExpiration.Size = new System.Drawing.Size(174, 20);
            this.textBoxCertExpiration.TabIndex = 3;
            this.textBoxCertExpiration.WordWrap = false;
            // 
            // labelCertExpiration
            // 
            this.labelCertExpiration.AutoSize = true;
            this.labelCertExpiration.Location = new System.Drawing.Point(11, 85);
            this.labelCertExpiration.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelCertExpiration.Name = "labelCertExpiration";
            this.labelCertExpiration.Size = new System.Drawing.Size(53, 13);
            this.labelCertExpiration.TabIndex = 33;
            this.labelCertExpiration.Text = "Expiration";
            // 
            // labelCertCRL
            // 
            this.labelCertCRL.AutoSize = true;
            this.labelCertCRL.Location = new System.Drawing.Point(11, 116);
            this.labelCertCRL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelCertCRL.Name = "labelCertCRL";
            this.labelCertCRL.Size = new System.Drawing.Size(93, 13);
            this.labelCertCRL.TabIndex = 31;
            this.labelCertCRL.Text = "Cert CRL (Hidden)";
            this.labelCertCRL.Visible = false;
            // 
            // textBoxCertCRL
            // 
            this.textBoxCertCRL.Location = new System.Drawing.Point(325, 109);
            this.textBoxCertCRL.Name = "textBoxCertCRL";
            this.textBoxCertCRL.Size = new System.Drawing.Size(174, 20);
            this.textBoxCertCRL.TabIndex = 30;
            this.textBoxCertCRL.TabStop = false;
            this.textBoxCertCRL.Visible = false;
            // 
            // textBoxCertSerial
            // 
            this.textBoxCertSerial.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxCertSerial.Location = new System.Drawing.Point(325, 24);
            this.textBoxCertSerial.Name = "textBoxCertSerial";
            this.textBoxCertSerial.ReadOnly = true;
            this.textBoxCertSerial.Size = new System.Drawing.Size(205, 20);
            this.textBoxCertSerial.TabIndex = 4;
            // 
            // labelCertThumprint
            // 
            this.labelCertThumprint.AutoSize = true;
            this.labelCertThumprint.Location = new System.Drawing.Point(261, 56);
            this.labelCertThumprint.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelCertThumprint.Name = "labelCertThumprint";
            this.labelCertThumprint.Size = new System.Drawing.Size(60, 13);
            this.labelCertThumprint.TabIndex = 16;
            this.labelCertThumprint.Text = "Thumbprint";
            // 
            // textBoxCertThumprint
            // 
            this.textBoxCertThumprint.CausesValidation = false;
            this.textBoxCertThumprint.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxCertThumprint.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxCertThumprint.Location = new System.Drawing.Point(325, 53);
            this.textBoxCertThumprint.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCertThumprint.Name = "textBoxCertThumprint";
            this.textBoxCertThumprint.ReadOnly = true;
            this.textBoxCertThumprint.Size = new System.Drawing.Size(205, 20);
            this.textBoxCertThumprint.TabIndex = 5;
            // 
            // labelCertSerial
            // 
            this.labelCertSerial.AutoSize = true;
            this.labelCertSerial.Location = new System.Drawing.Point(278, 27);
            this.labelCertSerial.Name = "labelCertSerial";
            this.labelCertSerial.Size = new System.Drawing.Size(43, 13);
            this.labelCertSerial.TabIndex = 24;
            this.labelCertSerial.Text = "Serial #";
            // 
            // labelProvider
            // 
            this.labelProvider.AutoSize = true;
            this.labelProvider.Location = new System.Drawing.Point(20, 19);
            this.labelProvider.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelProvider.Name = "labelProvider";
            this.labelProvider.Size = new System.Drawing.Size(98, 13);
            this.labelProvider.TabIndex = 0;
            this.labelProvider.Text = "DEMO,PROVIDER";
            // 
            // errorProviderPersonalIdentifier
            // 
            this.errorProviderPersonalIdentifier.ContainerControl = this;
            // 
            // providerBindingSource
            // 
            this.providerBindingSource.DataSource = typeof(EvneRix.Models.Provider);
            // 
            // VerifierEditView
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(574, 245);
            this.Controls.Add(this.grpBoxCertInfo);
            this.Controls.Add(this.labelProvider);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(567, 284);
            this.Name = "VerifierEditView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Credential Profile Verifier";
            this.Shown += new System.EventHandler(this.VerifierEditView_Shown);
            this.ctxtMenuSelectCert.ResumeLayout(false);
            this.grpBoxCertInfo.ResumeLayout(false);
            this.grpBoxCertInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderPersonalIdentifier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.providerBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        protected System.Windows.Forms.Button buttonOK;
        protected System.Windows.Forms.Button buttonCancel;
        protected System.Windows.Forms.GroupBox grpBoxCertInfo;
        protected System.Windows.Forms.Label labelCertThumprint;
        protected System.Windows.Forms.Label labelProvider;
        protected System.Windows.Forms.BindingSource providerBindingSource;
        protected System.Windows.Forms.Label labelCertExpiration;
        protected System.Windows.Forms.TextBox textBoxCertThumprint;
        protected System.Windows.Forms.ErrorProvider errorProviderPersonalIdentifier;
        protected System.Windows.Forms.Label labelCertIssuedTo;
        protected System.Windows.Forms.Label labelCertIssuer;
        protected System.Windows.Forms.TextBox textBoxCertIssuer;
        protected System.Windows.Forms.TextBox textBoxCertIssuedTo;
        protected System.Windows.Forms.TextBox textBoxCertSerial;
        protected System.Windows.Forms.TextBox textBoxCertExpiration;
        protected System.Windows.Forms.Label labelCertSerial;
        protected System.Windows.Forms.Button buttonCertSelect;
        protected System.Windows.Forms.ContextMenuStrip ctxtMenuSelectCert;
        protected System.Windows.Forms.ToolStripMenuItem mnuCertsForVerifier;
        protected System.Windows.Forms.ToolStripMenuItem mnuCertsForEveryone;
        protected System.Windows.Forms.Label labelCertCRL;
        protected System.Windows.Forms.TextBox textBoxCertCRL;
    }
}
