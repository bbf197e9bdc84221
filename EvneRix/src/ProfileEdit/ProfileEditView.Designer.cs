using System.Security.Cryptography.X509Certificates;

namespace EvneRix.ProfileEdit
{
    partial class ProfileEditView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctxtMenuSelectCert = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCertsForProvider = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCertsForEveryone = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.radioEpcsEnabled = new System.Windows.Forms.RadioButton();
            this.radioEpcsDisabled = new System.Windows.Forms.RadioButton();
            this.checkBoxAuthMedOrders = new System.Windows.Forms.CheckBox();
            this.datePickerEx = new EvneRix.Controls.DatePickerEx();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDeaNumber = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxVaNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxDeaXNumber = new System.Windows.Forms.TextBox();
            this.grpBoxCertInfo = new System.Windows.Forms.GroupBox();
            this.labelCertIssuedTo = new System.Windows.Forms.Label();
            this.labelCertIssuer = new System.Windows.Forms.Label();
            this.buttonCertSelect = new System.Windows.Forms.Button();
            this.textBoxCertIssuedTo = new System.Windows.Forms.TextBox();
            this.textBoxCertIssuer = new System.Windows.Forms.TextBox();
            this.textBoxCertExpiration = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.labelCertCRL = new System.Windows.Forms.Label();
            this.textBoxCertCRL = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxCertSerial = new System.Windows.Forms.TextBox();
            this.labelCertThumprint = new System.Windows.Forms.Label();
            this.textBoxCertThumbprint = new System.Windows.Forms.TextBox();
            this.labelCertSerial = new System.Windows.Forms.Label();
            this.labelProvider = new System.Windows.Forms.Label();
            this.grpBoxSchedules = new System.Windows.Forms.GroupBox();
            this.buttonSelectAllSchedules = new System.Windows.Forms.Button();
            this.checkBoxSchduleV = new System.Windows.Forms.CheckBox();
            this.checkBoxSchduleIINonNarcotic = new System.Windows.Forms.CheckBox();
            this.checkBoxSchduleIV = new System.Windows.Forms.CheckBox();
            this.checkBoxSchduleIIINonNarcotic = new System.Windows.Forms.CheckBox();
            this.checkBoxSchduleIIINarcotic = new System.Windows.Forms.CheckBox();
            this.checkBoxSchduleIINarcotic = new System.Windows.Forms.CheckBox();
            this.errorProviderDeaNumber = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderDeaXNumber = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderVANumber = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderSubjectAlternativeName = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderPersonalIdentifier = new System.Windows.Forms.ErrorProvider(this.components);
            this.providerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ctxtMenuSelectCert.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpBoxCertInfo.SuspendLayout();
            this.grpBoxSchedules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDeaNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDeaXNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderVANumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderSubjectAlternativeName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderPersonalIdentifier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.providerBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // ctxtMenuSelectCert
            // 
            this.ctxtMenuSelectCert.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ctxtMenuSelectCert.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCertsForProvider,
            this.mnuCertsForEveryone});
            this.ctxtMenuSelectCert.Name = "ctxtMenuSelectCert";
            this.ctxtMenuSelectCert.Size = new System.Drawing.Size(220, 70);
            this.ctxtMenuSelectCert.Opening += new System.ComponentModel.CancelEventHandler(this.ctxtMenuSelectCert_Opening);
            this.ctxtMenuSelectCert.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ctxtMenuSelectCert_ItemClicked);
            // 
            // mnuCertsForProvider
            // 
            this.mnuCertsForProvider.Name = "mnuCertsForProvider";
            this.mnuCertsForProvider.Size = new System.Drawing.Size(219, 22);
            this.mnuCertsForProvider.Text = "Select from Provider\'s Certs";
            // 
            // mnuCertsForEveryone
            // 
            this.mnuCertsForEveryone.Name = "mnuCertsForEveryone";
            this.mnuCertsForEveryone.Size = new System.Drawing.Size(219, 22);
            this.mnuCertsForEveryone.Text = "Select from All Certs";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(493, 424);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(73, 32);
            this.buttonOK.TabIndex = 22;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(570, 423);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(73, 32);
            this.buttonCancel.TabIndex = 23;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.grpBoxCertInfo);
            this.panel1.Controls.Add(this.labelProvider);
            this.panel1.Controls.Add(this.grpBoxSchedules);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(653, 464);
            this.panel1.TabIndex = 28;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.radioEpcsEnabled);
            this.groupBox1.Controls.Add(this.radioEpcsDisabled);
            this.groupBox1.Controls.Add(this.checkBoxAuthMedOrders);
            this.groupBox1.Controls.Add(this.datePickerEx);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBoxDeaNumber);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBoxVaNumber);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBoxDeaXNumber);
            this.groupBox1.Location = new System.Drawing.Point(27, 54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(309, 196);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Provider Info";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(32, 46);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 13);
            this.label8.TabIndex = 30;
            this.label8.Text = "EPCS Status";
            // 
            // radioEpcsEnabled
            // 
            this.radioEpcsEnabled.AutoSize = true;
            this.radioEpcsEnabled.Location = new System.Drawing.Point(115, 46);
            this.radioEpcsEnabled.Name = "radioEpcsEnabled";
            this.radioEpcsEnabled.Size = new System.Drawing.Size(55, 17);
            this.radioEpcsEnabled.TabIndex = 2;
            this.radioEpcsEnabled.TabStop = true;
            this.radioEpcsEnabled.Text = "Active";
            this.radioEpcsEnabled.UseVisualStyleBackColor = true;
            this.radioEpcsEnabled.CheckedChanged += new System.EventHandler(this.radioEpcsEnabled_CheckedChanged);
            // 
            // radioEpcsDisabled
            // 
            this.radioEpcsDisabled.AutoSize = true;
            this.radioEpcsDisabled.Location = new System.Drawing.Point(200, 46);
            this.radioEpcsDisabled.Name = "radioEpcsDisabled";
            this.radioEpcsDisabled.Size = new System.Drawing.Size(63, 17);
            this.radioEpcsDisabled.TabIndex = 3;
            this.radioEpcsDisabled.TabStop = true;
            this.radioEpcsDisabled.Text = "Inactive";
            this.radioEpcsDisabled.UseVisualStyleBackColor = true;
            // 
            // checkBoxAuthMedOrders
            // 
            this.checkBoxAuthMedOrders.AutoSize = true;
            this.checkBoxAuthMedOrders.Location = new System.Drawing.Point(115, 18);
            this.checkBoxAuthMedOrders.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxAuthMedOrders.Name = "checkBoxAuthMedOrders";
            this.checkBoxAuthMedOrders.Size = new System.Drawing.Size(174, 17);
            this.checkBoxAuthMedOrders.TabIndex = 1;
            this.checkBoxAuthMedOrders.Text = "Authorized to Write Med Orders";
            this.checkBoxAuthMedOrders.UseVisualStyleBackColor = true;
            this.checkBoxAuthMedOrders.CheckedChanged += new System.EventHandler(this.checkBoxAuthMedOrders_CheckedChanged);
            // 
            // datePickerEx
            // 
            this.datePickerEx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.datePickerEx.InvalidDateMessage = "Please enter a valid date";
            this.datePickerEx.Location = new System.Drawing.Point(107, 135);
            this.datePickerEx.Margin = new System.Windows.Forms.Padding(4);
            this.datePickerEx.MaxDate = new System.DateTime(2037, 12, 20, 0, 0, 0, 0);
            this.datePickerEx.MaxDateMessage = "Please enter a date that is earlier or equal to {0}";
            this.datePickerEx.MinDate = new System.DateTime(((long)(0)));
            this.datePickerEx.MinDateMessage = "Please enter a date that is later or equal to {0}";
            this.datePickerEx.Name = "datePickerEx";
            this.datePickerEx.Size = new System.Drawing.Size(191, 24);
            this.datePickerEx.TabIndex = 6;
            this.datePickerEx.Value = new System.DateTime(2017, 12, 21, 0, 0, 0, 0);
            this.datePickerEx.ValueChanged += new System.EventHandler(this.datePickerEx_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 78);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "DEA Number";
            // 
            // textBoxDeaNumber
            // 
            this.textBoxDeaNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDeaNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxDeaNumber.Location = new System.Drawing.Point(107, 78);
            this.textBoxDeaNumber.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxDeaNumber.Name = "textBoxDeaNumber";
            this.textBoxDeaNumber.Size = new System.Drawing.Size(174, 20);
            this.textBoxDeaNumber.TabIndex = 4;
            this.textBoxDeaNumber.TextChanged += new System.EventHandler(this.textBoxDeaNumber_TextChanged);
            this.textBoxDeaNumber.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxDeaNumber_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(43, 107);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "VA Number";
            // 
            // textBoxVaNumber
            // 
            this.textBoxVaNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxVaNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxVaNumber.Location = new System.Drawing.Point(106, 107);
            this.textBoxVaNumber.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxVaNumber.Name = "textBoxVaNumber";
            this.textBoxVaNumber.Size = new System.Drawing.Size(175, 20);
            this.textBoxVaNumber.TabIndex = 5;
            this.textBoxVaNumber.TextChanged += new System.EventHandler(this.textBoxVaNumber_TextChanged);
            this.textBoxVaNumber.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxVaNumber_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1, 136);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "DEA Expiration Date";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(65, 165);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "DEA X";
            // 
            // textBoxDeaXNumber
            // 
            this.textBoxDeaXNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDeaXNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxDeaXNumber.Location = new System.Drawing.Point(106, 165);
            this.textBoxDeaXNumber.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxDeaXNumber.Name = "textBoxDeaXNumber";
            this.textBoxDeaXNumber.Size = new System.Drawing.Size(175, 20);
            this.textBoxDeaXNumber.TabIndex = 7;
            this.textBoxDeaXNumber.TextChanged += new System.EventHandler(this.textBoxDeaXNumber_TextChanged);
            this.textBoxDeaXNumber.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxDeaXNumber_Validating);
            // 
            // grpBoxCertInfo
            // 
            this.grpBoxCertInfo.Controls.Add(this.labelCertIssuedTo);
            this.grpBoxCertInfo.Controls.Add(this.labelCertIssuer);
            this.grpBoxCertInfo.Controls.Add(this.buttonCertSelect);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertIssuedTo);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertIssuer);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertExpiration);
            this.grpBoxCertInfo.Controls.Add(this.label6);
            this.grpBoxCertInfo.Controls.Add(this.labelCertCRL);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertCRL);
            this.grpBoxCertInfo.Controls.Add(this.label5);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertSerial);
            this.grpBoxCertInfo.Controls.Add(this.labelCertThumprint);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertThumbprint);
            this.grpBoxCertInfo.Controls.Add(this.labelCertSerial);
            this.grpBoxCertInfo.Location = new System.Drawing.Point(27, 269);
            this.grpBoxCertInfo.Name = "grpBoxCertInfo";
            this.grpBoxCertInfo.Size = new System.Drawing.Size(609, 123);
            this.grpBoxCertInfo.TabIndex = 15;
            this.grpBoxCertInfo.TabStop = false;
            this.grpBoxCertInfo.Text = "Signing Certificate";
            // 
            // labelCertIssuedTo
            // 
            this.labelCertIssuedTo.AutoSize = true;
            this.labelCertIssuedTo.Location = new System.Drawing.Point(46, 27);
            this.labelCertIssuedTo.Name = "labelCertIssuedTo";
            this.labelCertIssuedTo.Size = new System.Drawing.Size(54, 13);
            this.labelCertIssuedTo.TabIndex = 38;
            this.labelCertIssuedTo.Text = "Issued To";
            // 
            // labelCertIssuer
            // 
            this.labelCertIssuer.AutoSize = true;
            this.labelCertIssuer.Location = new System.Drawing.Point(65, 56);
            this.labelCertIssuer.Name = "labelCertIssuer";
            this.labelCertIssuer.Size = new System.Drawing.Size(35, 13);
            this.labelCertIssuer.TabIndex = 37;
            this.labelCertIssuer.Text = "Issuer";
            // 
            // buttonCertSelect
            // 
            this.buttonCertSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCertSelect.ContextMenuStrip = this.ctxtMenuSelectCert;
            this.buttonCertSelect.Location = new System.Drawing.Point(405, 86);
            this.buttonCertSelect.Name = "buttonCertSelect";
            this.buttonCertSelect.Size = new System.Drawing.Size(175, 23);
            this.buttonCertSelect.TabIndex = 21;
            this.buttonCertSelect.Text = "Select Signing Certificate";
            this.buttonCertSelect.UseVisualStyleBackColor = true;
            this.buttonCertSelect.Click += new System.EventHandler(this.buttonCertSelect_Click);
            this.buttonCertSelect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonCertSelect_MouseDown);
            // 
            // textBoxCertIssuedTo
            // 
            this.textBoxCertIssuedTo.Location = new System.Drawing.Point(106, 23);
            this.textBoxCertIssuedTo.Name = "textBoxCertIssuedTo";
            this.textBoxCertIssuedTo.ReadOnly = true;
            this.textBoxCertIssuedTo.Size = new System.Drawing.Size(203, 20);
            this.textBoxCertIssuedTo.TabIndex = 16;
            this.textBoxCertIssuedTo.WordWrap = false;
            this.textBoxCertIssuedTo.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxCertSerial_Validating);
            // 
            // textBoxCertIssuer
            // 
            this.textBoxCertIssuer.Location = new System.Drawing.Point(107, 53);
            this.textBoxCertIssuer.Name = "textBoxCertIssuer";
            this.textBoxCertIssuer.ReadOnly = true;
            this.textBoxCertIssuer.Size = new System.Drawing.Size(202, 20);
            this.textBoxCertIssuer.TabIndex = 17;
            this.textBoxCertIssuer.WordWrap = false;
            // 
            // textBoxCertExpiration
            // 
            this.textBoxCertExpiration.CausesValidation = false;
            this.textBoxCertExpiration.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxCertExpiration.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxCertExpiration.Location = new System.Drawing.Point(107, 82);
            this.textBoxCertExpiration.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCertExpiration.Name = "textBoxCertExpiration";
            this.textBoxCertExpiration.ReadOnly = true;
            this.textBoxCertExpiration.Size = new System.Drawing.Size(202, 20);
            this.textBoxCertExpiration.TabIndex = 18;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(50, 85);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 33;
            this.label6.Text = "Expiration";
            // 
            // labelCertCRL
            // 
            this.labelCertCRL.AutoSize = true;
            this.labelCertCRL.Location = new System.Drawing.Point(12, 126);
            this.labelCertCRL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelCertCRL.Name = "labelCertCRL";
            this.labelCertCRL.Size = new System.Drawing.Size(93, 13);
            this.labelCertCRL.TabIndex = 31;
            this.labelCertCRL.Text = "Cert CRL (Hidden)";
            this.labelCertCRL.Visible = false;
            // 
            // textBoxCertCRL
            // 
            this.textBoxCertCRL.Location = new System.Drawing.Point(406, 109);
            this.textBoxCertCRL.Name = "textBoxCertCRL";
            this.textBoxCertCRL.Size = new System.Drawing.Size(174, 20);
            this.textBoxCertCRL.TabIndex = 30;
            this.textBoxCertCRL.TabStop = false;
            this.textBoxCertCRL.Visible = false;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 23);
            this.label5.TabIndex = 15;
            this.label5.Text = "Signing Certificate";
            // 
            // textBoxCertSerial
            // 
            this.textBoxCertSerial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCertSerial.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxCertSerial.Location = new System.Drawing.Point(383, 24);
            this.textBoxCertSerial.Name = "textBoxCertSerial";
            this.textBoxCertSerial.ReadOnly = true;
            this.textBoxCertSerial.Size = new System.Drawing.Size(210, 20);
            this.textBoxCertSerial.TabIndex = 19;
            // 
            // labelCertThumprint
            // 
            this.labelCertThumprint.AutoSize = true;
            this.labelCertThumprint.Location = new System.Drawing.Point(319, 56);
            this.labelCertThumprint.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelCertThumprint.Name = "labelCertThumprint";
            this.labelCertThumprint.Size = new System.Drawing.Size(60, 13);
            this.labelCertThumprint.TabIndex = 16;
            this.labelCertThumprint.Text = "Thumbprint";
            // 
            // textBoxCertThumbprint
            // 
            this.textBoxCertThumbprint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCertThumbprint.CausesValidation = false;
            this.textBoxCertThumbprint.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxCertThumbprint.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxCertThumbprint.Location = new System.Drawing.Point(383, 53);
            this.textBoxCertThumbprint.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCertThumbprint.Name = "textBoxCertThumbprint";
            this.textBoxCertThumbprint.ReadOnly = true;
            this.textBoxCertThumbprint.Size = new System.Drawing.Size(210, 20);
            this.textBoxCertThumbprint.TabIndex = 20;
            // 
            // labelCertSerial
            // 
            this.labelCertSerial.AutoSize = true;
            this.labelCertSerial.Location = new System.Drawing.Point(334, 26);
            this.labelCertSerial.Name = "labelCertSerial";
            this.labelCertSerial.Size = new System.Drawing.Size(43, 13);
            this.labelCertSerial.TabIndex = 24;
            this.labelCertSerial.Text = "Serial #";
            // 
            // labelProvider
            // 
            this.labelProvider.AutoSize = true;
            this.labelProvider.Location = new System.Drawing.Point(59, 23);
            this.labelProvider.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelProvider.Name = "labelProvider";
            this.labelProvider.Size = new System.Drawing.Size(98, 13);
            this.labelProvider.TabIndex = 0;
            this.labelProvider.Text = "DEMO,PROVIDER";
            // 
            // grpBoxSchedules
            // 
            this.grpBoxSchedules.Controls.Add(this.buttonSelectAllSchedules);
            this.grpBoxSchedules.Controls.Add(this.checkBoxSchduleV);
            this.grpBoxSchedules.Controls.Add(this.checkBoxSchduleIINonNarcotic);
            this.grpBoxSchedules.Controls.Add(this.checkBoxSchduleIV);
            this.grpBoxSchedules.Controls.Add(this.checkBoxSchduleIIINonNarcotic);
            this.grpBoxSchedules.Controls.Add(this.checkBoxSchduleIIINarcotic);
            this.grpBoxSchedules.Controls.Add(this.checkBoxSchduleIINarcotic);
            this.grpBoxSchedules.Location = new System.Drawing.Point(357, 54);
            this.grpBoxSchedules.Margin = new System.Windows.Forms.Padding(2);
            this.grpBoxSchedules.Name = "grpBoxSchedules";
            this.grpBoxSchedules.Padding = new System.Windows.Forms.Padding(2);
            this.grpBoxSchedules.Size = new System.Drawing.Size(279, 196);
            this.grpBoxSchedules.TabIndex = 8;
            this.grpBoxSchedules.TabStop = false;
            this.grpBoxSchedules.Text = "Schedules";
            // 
            // buttonSelectAllSchedules
            // 
            this.buttonSelectAllSchedules.Location = new System.Drawing.Point(11, 25);
            this.buttonSelectAllSchedules.Name = "buttonSelectAllSchedules";
            this.buttonSelectAllSchedules.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectAllSchedules.TabIndex = 8;
            this.buttonSelectAllSchedules.Text = "Select All";
            this.buttonSelectAllSchedules.UseVisualStyleBackColor = true;
            this.buttonSelectAllSchedules.Click += new System.EventHandler(this.buttonSelectAllSchedules_Click);
            // 
            // checkBoxSchduleV
            // 
            this.checkBoxSchduleV.AutoSize = true;
            this.checkBoxSchduleV.Location = new System.Drawing.Point(11, 169);
            this.checkBoxSchduleV.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSchduleV.Name = "checkBoxSchduleV";
            this.checkBoxSchduleV.Size = new System.Drawing.Size(81, 17);
            this.checkBoxSchduleV.TabIndex = 14;
            this.checkBoxSchduleV.Text = "Schedule V";
            this.checkBoxSchduleV.UseVisualStyleBackColor = true;
            this.checkBoxSchduleV.CheckedChanged += new System.EventHandler(this.checkBoxSchduleV_CheckedChanged);
            // 
            // checkBoxSchduleIINonNarcotic
            // 
            this.checkBoxSchduleIINonNarcotic.AutoSize = true;
            this.checkBoxSchduleIINonNarcotic.Location = new System.Drawing.Point(11, 81);
            this.checkBoxSchduleIINonNarcotic.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSchduleIINonNarcotic.Name = "checkBoxSchduleIINonNarcotic";
            this.checkBoxSchduleIINonNarcotic.Size = new System.Drawing.Size(146, 17);
            this.checkBoxSchduleIINonNarcotic.TabIndex = 10;
            this.checkBoxSchduleIINonNarcotic.Text = "Schedule II Non Narcotic";
            this.checkBoxSchduleIINonNarcotic.UseVisualStyleBackColor = true;
            this.checkBoxSchduleIINonNarcotic.CheckedChanged += new System.EventHandler(this.checkBoxSchduleIINonNarcotic_CheckedChanged);
            // 
            // checkBoxSchduleIV
            // 
            this.checkBoxSchduleIV.AutoSize = true;
            this.checkBoxSchduleIV.Location = new System.Drawing.Point(11, 147);
            this.checkBoxSchduleIV.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSchduleIV.Name = "checkBoxSchduleIV";
            this.checkBoxSchduleIV.Size = new System.Drawing.Size(84, 17);
            this.checkBoxSchduleIV.TabIndex = 13;
            this.checkBoxSchduleIV.Text = "Schedule IV";
            this.checkBoxSchduleIV.UseVisualStyleBackColor = true;
            this.checkBoxSchduleIV.CheckedChanged += new System.EventHandler(this.checkBoxSchduleIV_CheckedChanged);
            // 
            // checkBoxSchduleIIINonNarcotic
            // 
            this.checkBoxSchduleIIINonNarcotic.AutoSize = true;
            this.checkBoxSchduleIIINonNarcotic.Location = new System.Drawing.Point(11, 125);
            this.checkBoxSchduleIIINonNarcotic.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSchduleIIINonNarcotic.Name = "checkBoxSchduleIIINonNarcotic";
            this.checkBoxSchduleIIINonNarcotic.Size = new System.Drawing.Size(149, 17);
            this.checkBoxSchduleIIINonNarcotic.TabIndex = 12;
            this.checkBoxSchduleIIINonNarcotic.Text = "Schedule III Non Narcotic";
            this.checkBoxSchduleIIINonNarcotic.UseVisualStyleBackColor = true;
            this.checkBoxSchduleIIINonNarcotic.CheckedChanged += new System.EventHandler(this.checkBoxSchduleIIINonNarcotic_CheckedChanged);
            // 
            // checkBoxSchduleIIINarcotic
            // 
            this.checkBoxSchduleIIINarcotic.AutoSize = true;
            this.checkBoxSchduleIIINarcotic.Location = new System.Drawing.Point(11, 103);
            this.checkBoxSchduleIIINarcotic.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSchduleIIINarcotic.Name = "checkBoxSchduleIIINarcotic";
            this.checkBoxSchduleIIINarcotic.Size = new System.Drawing.Size(126, 17);
            this.checkBoxSchduleIIINarcotic.TabIndex = 11;
            this.checkBoxSchduleIIINarcotic.Text = "Schedule III Narcotic";
            this.checkBoxSchduleIIINarcotic.UseVisualStyleBackColor = true;
            this.checkBoxSchduleIIINarcotic.CheckedChanged += new System.EventHandler(this.checkBoxSchduleIIINarcotic_CheckedChanged);
            // 
            // checkBoxSchduleIINarcotic
            // 
            this.checkBoxSchduleIINarcotic.AutoSize = true;
            this.checkBoxSchduleIINarcotic.Location = new System.Drawing.Point(11, 59);
            this.checkBoxSchduleIINarcotic.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSchduleIINarcotic.Name = "checkBoxSchduleIINarcotic";
            this.checkBoxSchduleIINarcotic.Size = new System.Drawing.Size(123, 17);
            this.checkBoxSchduleIINarcotic.TabIndex = 9;
            this.checkBoxSchduleIINarcotic.Text = "Schedule II Narcotic";
            this.checkBoxSchduleIINarcotic.UseVisualStyleBackColor = true;
            this.checkBoxSchduleIINarcotic.CheckedChanged += new System.EventHandler(this.checkBoxSchduleIINarcotic_CheckedChanged);
            // 
            // errorProviderDeaNumber
            // 
            this.errorProviderDeaNumber.ContainerControl = this;
            // 
            // errorProviderDeaXNumber
            // 
            this.errorProviderDeaXNumber.ContainerControl = this;
            // 
            // errorProviderVANumber
            // 
            this.errorProviderVANumber.ContainerControl = this;
            // 
            // errorProviderSubjectAlternativeName
            // 
            this.errorProviderSubjectAlternativeName.ContainerControl = this;
            // 
            // errorProviderPersonalIdentifier
            // 
            this.errorProviderPersonalIdentifier.ContainerControl = this;
            // 
            // providerBindingSource
            // 
            this.providerBindingSource.DataSource = typeof(EvneRix.Models.Provider);
            // 
            // ProfileEditView
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(653, 464);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(669, 503);
            this.Name = "ProfileEditView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Provider Data";
            this.Shown += new System.EventHandler(this.ProfileEditView_Shown);
            this.ctxtMenuSelectCert.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpBoxCertInfo.ResumeLayout(false);
            this.grpBoxCertInfo.PerformLayout();
            this.grpBoxSchedules.ResumeLayout(false);
            this.grpBoxSchedules.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDeaNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDeaXNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderVANumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderSubjectAlternativeName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderPersonalIdentifier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.providerBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkBoxAuthMedOrders;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxDeaXNumber;
        private System.Windows.Forms.GroupBox grpBoxCertInfo;
        private System.Windows.Forms.CheckBox checkBoxSchduleIINarcotic;
        private System.Windows.Forms.CheckBox checkBoxSchduleIV;
        private System.Windows.Forms.CheckBox checkBoxSchduleIIINarcotic;
        private System.Windows.Forms.CheckBox checkBoxSchduleIIINonNarcotic;
        private System.Windows.Forms.CheckBox checkBoxSchduleV;
        private System.Windows.Forms.CheckBox checkBoxSchduleIINonNarcotic;
        private System.Windows.Forms.Label labelCertThumprint;
        private System.Windows.Forms.Label labelProvider;
        private System.Windows.Forms.BindingSource providerBindingSource;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxVaNumber;
        private System.Windows.Forms.ErrorProvider errorProviderDeaNumber;
        private System.Windows.Forms.TextBox textBoxDeaNumber;
        private System.Windows.Forms.ErrorProvider errorProviderDeaXNumber;
        private System.Windows.Forms.ErrorProvider errorProviderVANumber;
        private System.Windows.Forms.ErrorProvider errorProviderSubjectAlternativeName;
        private EvneRix.Controls.DatePickerEx datePickerEx;
        private System.Windows.Forms.TextBox textBoxCertThumbprint;
        private System.Windows.Forms.ErrorProvider errorProviderPersonalIdentifier;
        private System.Windows.Forms.TextBox textBoxCertSerial;
        private System.Windows.Forms.TextBox textBoxCertExpiration;
        private System.Windows.Forms.Label labelCertSerial;
        private System.Windows.Forms.Button buttonCertSelect;
        private System.Windows.Forms.ContextMenuStrip ctxtMenuSelectCert;
        private System.Windows.Forms.ToolStripMenuItem mnuCertsForProvider;
        private System.Windows.Forms.ToolStripMenuItem mnuCertsForEveryone;
        private System.Windows.Forms.GroupBox grpBoxSchedules;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelCertCRL;
        private System.Windows.Forms.TextBox textBoxCertCRL;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelCertIssuedTo;
        private System.Windows.Forms.Label labelCertIssuer;
        private System.Windows.Forms.TextBox textBoxCertIssuedTo;
        private System.Windows.Forms.TextBox textBoxCertIssuer;
        private System.Windows.Forms.Button buttonSelectAllSchedules;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton radioEpcsEnabled;
        private System.Windows.Forms.RadioButton radioEpcsDisabled;
    }
}
