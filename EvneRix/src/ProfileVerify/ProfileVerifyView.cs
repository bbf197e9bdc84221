/*
 * A read-only Windows Forms dialog that shows a provider's profile and lets an administrator
 * confirm it. The presenter pushes values into the controls through write-only properties. The
 * Audit setter fills the history list and then calls SetLogicalAccessHistory, which adds a
 * status-change row built from the presenter's previous and current LogicalAccess. The Verify
 * button runs CanSubmit, which asks the user when no certificate serial is shown, and then
 * Presenter.Submit; a failed submit keeps the dialog open. After LockEditControls, any checkbox or
 * radio change undoes itself.
 */
using EvneRix.Common;
using EvneRix.Core;
using EvneRix.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvneRix.ProfileVerify
{
    /// <summary>
    /// Presenter, which SetLogicalAccessHistory and buttonOK_Click read, is not declared here and
    /// comes from BaseView. It must be set before the PreviousLogicalAccess or Audit setter runs
    /// and before Verify is clicked.
    /// </summary>
    internal class ProfileVerifyView : BaseView<ProfileVerifyPresenter>, IProfileVerifyView
    {
        /// <summary>
        /// Used for the missing-certificate question and for the warning after a failed submit.
        /// </summary>
        private readonly INotificationService notificationService;

        /// <summary>
        /// Set only by LockEditControls and never cleared here. While it is true, both
        /// CheckedChanged handlers revert every change.
        /// </summary>
        bool EditControlsLocked = false;

        public ProfileVerifyView(INotificationService notificationService)
        {
            // Must run before any property setter, because every setter writes into controls
            // created here.
            InitializeComponent();
            this.notificationService = notificationService;
        }

        #region Getters/Setters for Properties

        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value actually changes. Before
        /// LockEditControls, checkBox_CheckedChanged does nothing with that event. After it, a
        /// changed value is flipped straight back, so this setter only works before the lock.
        /// </summary>
        public bool AuthorizedToWriteMedOrders { set { this.checkBoxAuthMedOrders.Checked = value; } }

        public string DEANumber { set { this.textBoxDeaNumber.Text = value; } }

        public string VANumber { set { this.textBoxVaNumber.Text = value; } }

        /// <summary>
        /// A null date shows an empty box. The format has a two-digit year, unlike the four-digit
        /// year used for the audit rows.
        /// </summary>
        public DateTime? DEAExpirationDate { set { this.textBoxDateTimeExpiry.Text = value?.ToString("MM/dd/yy") ?? string.Empty; } }

        public string DeaXNumber { set { this.textBoxDeaXNumber.Text = value; } }

        /// <summary>
        /// The six schedule setters follow the same rule as AuthorizedToWriteMedOrders. Each box
        /// shares checkBox_CheckedChanged, so a new value does not stick once LockEditControls has
        /// run.
        /// </summary>
        public bool ScheduleIINarcotic { set { this.checkBoxSchduleIINarcotic.Checked = value; } }

        public bool ScheduleIINonNarcotic { set { this.checkBoxSchduleIINonNarcotic.Checked = value; } }

        public bool ScheduleIIINarcotic { set { this.checkBoxSchduleIIINarcotic.Checked = value; } }

        public bool ScheduleIIINonNarcotic { set { this.checkBoxSchduleIIINonNarcotic.Checked = value; } }

        public bool ScheduleIV { set { this.checkBoxSchduleIV.Checked = value; } }

        public bool ScheduleV { set { this.checkBoxSchduleV.Checked = value; } }

        public string ProviderName { set { this.labelProvider.Text = value; } }

        /// <summary>
        /// The getter exists because CanSubmit reads the displayed serial to decide whether to
        /// warn.
        /// </summary>
        public string CertSerial { get { return this.textBoxCertSerial.Text; } set { this.textBoxCertSerial.Text = value; } }

        public string CertThumbprint { set { this.textBoxCertThumbprint.Text = value; } }

        public string CertExpiration { set { this.textBoxCertExpiration.Text = value; } }

        public string CertIssuedTo { get { return this.textBoxCertIssuedTo.Text; } set { this.textBoxCertIssuedTo.Text = value; } }

        public string CertIssuer { set { this.textBoxCertIssuer.Text = value; } }

        /// <summary>
        /// The assigned value is ignored. The row is built from the presenter's
        /// PreviousLogicalAccess and LogicalAccess, so those must already hold the intended values
        /// when this setter runs.
        /// </summary>
        public LogicalAccess PreviousLogicalAccess
        {
            set
            {
                SetLogicalAccessHistory();
            }
        }

        /// <summary>
        /// Called by the PreviousLogicalAccess setter and at the end of the Audit setter. It reads
        /// both values from the presenter, not from the view. When the two differ, both must be
        /// non-null, because Status is read from each of them.
        /// </summary>
        private void SetLogicalAccessHistory()
        {
            // The static object.Equals returns true when both are null, when both are the same
            // reference, or when the Equals override matches. In those cases no status row is
            // added.
            if (Equals(Presenter.PreviousLogicalAccess, Presenter.LogicalAccess))
                return;

            // A null Tag marks this row as the status row, unlike audit rows, whose Tag holds
            // their DataEntry.
            var lvi = new ListViewItem
            {
                Tag = null,
                Text = "EPCS STATUS"
            };

            // The sub-items follow the column headers: Original Data, Modified Data, Edited By,
            // DateTime Edited.
            lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, Presenter.PreviousLogicalAccess.Status));
            // The Modified Data cell shows the current Status. Edited By and DateTime Edited come
            // only from the current LogicalAccess, never from the previous one.
            lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, Presenter.LogicalAccess.Status));
            lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, Presenter.LogicalAccess.ModifiedBy));
            // ModifiedOn is shown with its default ToString, not the fixed MM/dd/yyyy pattern the
            // Audit setter applies to expiration-date cells.
            lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, Presenter.LogicalAccess.ModifiedOn.ToString()));


            // Index 0 puts the status row above the audit rows. Each call with differing values
            // adds another row, and only the Clear in the Audit setter removes them.
            this.listViewResults.Items.Insert(0, lvi);
            // The resizes run after the insert so the new row's cells count toward the widths.
            // When the two LogicalAccess values are equal, the early return skips both resizes, so
            // that call leaves the column widths as they were.
            this.listViewResults.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.listViewResults.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// value must not be null, because Reverse is called on it without a check. An empty list
        /// leaves the view with no audit rows, only the status row if SetLogicalAccessHistory adds
        /// one.
        /// </summary>
        public List<DataEntry> Audit
        {
            set
            {
                this.listViewResults.Items.Clear();

                // List.Reverse reorders the caller's list in place. Input [A, B, C] is shown as C,
                // B, A, and the caller's list is left in that order too.
                value.Reverse();
                
                foreach (var val in value)
                {
                    var lvi = new ListViewItem
                    {
                        Tag = val,
                        Text = val.FieldName,
                    };

                    // The reformatted dates go into these locals, so the DataEntry kept in Tag
                    // still holds its unparsed text.
                    var oldData = val.OldData;
                    var newData = val.NewData;

                    // Only this field name has its values reformatted. DateTime.Parse uses the
                    // current culture and throws FormatException on text it cannot read.
                    if (val.FieldName == "DEA# EXPIRATION DATE")
                    {
                        // A null or empty value skips the parse and is shown as an empty cell.
                        if (!string.IsNullOrEmpty(oldData))
                            oldData = DateTime.Parse(oldData).ToString("MM/dd/yyyy");
                        if (!string.IsNullOrEmpty(newData))
                            newData = DateTime.Parse(newData).ToString("MM/dd/yyyy");
                    }

                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, oldData));
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, newData));
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, val.ModifiedBy));
                    // When ModifiedOn is null, the row gets only four cells and the DateTime
                    // Edited column stays blank.
                    if (val.ModifiedOn != null)
                    {
                        // Shown with its default ToString, not the MM/dd/yyyy pattern used above
                        // for the expiration-date values.
                        lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, val.ModifiedOn.ToString()));
                    }

                    // Rows are appended in the reversed order. The last entry of the incoming list
                    // becomes the first audit row, directly under any status row.
                    this.listViewResults.Items.Add(lvi);
                }

                // Puts back the status row that the Clear above removed.
                SetLogicalAccessHistory();
            }
        }

        #endregion

        #region Getter/Setter for LogicalAccess

        /// <summary>
        /// Both radios have AutoCheck off, so clicks never change them and only this setter sets
        /// them. If it runs after LockEditControls, radioButton_CheckedChanged undoes the change it
        /// makes.
        /// </summary>
        public LogicalAccess LogicalAccess
        {
            // value must not be null, because Enabled is read without a check. This setter only
            // ever sets the radio that matches Enabled, and only to true. It never sets either
            // radio to false itself.
            set
            {
                var access = value;

                // Checked is only set when it is not already true, so an unchanged state raises no
                // CheckedChanged.
                if (access.Enabled && !this.radioEpcsEnabled.Checked)
                    this.radioEpcsEnabled.Checked = true;
                else if (!access.Enabled && !this.radioEpcsDisabled.Checked)
                    this.radioEpcsDisabled.Checked = true;
            }
        }

        #endregion

        /// <summary>
        /// A non-empty serial returns true without showing any question. The only path to false is
        /// an empty serial followed by a No answer.
        /// </summary>
        private bool CanSubmit()
        {
            // A null or empty serial triggers the question. Any answer except No lets the submit
            // go ahead.
            if (string.IsNullOrEmpty(CertSerial))
            {
                if (notificationService.AskUser(
                        QuestionType.YesNo,
                        Constants.Messages.ContinueWithoutCertificate,
                                    "No Signing Certificate Selected") == QuestionResponse.No)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// buttonOK is the form's AcceptButton, so pressing Enter also runs this handler. CanSubmit
        /// runs first, so declining the certificate question never reaches Presenter.Submit.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (!CanSubmit())
                return;

            string msg;
            // Submit reports failure through its return value, and msg may be empty. With an empty
            // msg the failure shows no warning.
            if (!Presenter.Submit(out msg))
            {
                if (!string.IsNullOrEmpty(msg))
                    notificationService.Warn(msg);

                // buttonOK carries no DialogResult, since under Mono setting one closes a modal
                // form at once; None keeps the dialog open so the administrator can see the problem.
                DialogResult = DialogResult.None;
                return;
            }

            // DialogResult is set before Close so the caller can read OK afterwards. Close is
            // still needed when the form is shown modelessly, because there setting DialogResult
            // alone does not close it.
            DialogResult = DialogResult.OK;
            Close();
        }


        /// <summary>
        /// Call only after all data setters have run. Once this is called, any setter that changes
        /// a checkbox or radio is undone by the handlers below.
        /// </summary>
        public void LockEditControls()
        {
            EditControlsLocked = true;
        }

        /// <summary>
        /// Shared by the seven checkboxes. Checked already holds the new value when this runs, so
        /// negating it restores the previous state.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // When the flag is false the handler returns without touching the control. With the
            // flag set, a click on an unchecked box arrives here with Checked already true and
            // leaves the box unchecked.
            if (EditControlsLocked)
            {
                //This commmand stops the control's event from firing.
                CheckBox cb = (CheckBox)sender;
                // Without detaching, the flip below would raise CheckedChanged again. This handler
                // would then flip the box back and call itself over and over.
                cb.CheckedChanged -= new EventHandler(checkBox_CheckedChanged);
                //Set the checkbox value back to what it was so the change actually does not get commited.
                cb.Checked = !cb.Checked;
                //This command hooks the handler back up after the change is reverted.
                cb.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            }
        }

        /// <summary>
        /// Shared by both EPCS radios. Because AutoCheck is off, only code changes reach here, such
        /// as the LogicalAccess setter.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the same detach, flip and reattach sequence as checkBox_CheckedChanged. A
            // setter that checks a radio after the lock finds it unchecked again once this
            // returns.
            if (EditControlsLocked)
            {
                //This commmand stops the control's event from firing.
                RadioButton rb = (RadioButton)sender;
                rb.CheckedChanged -= new EventHandler(radioButton_CheckedChanged);
                //Set the radio button value back to what it was so the change actually does not get commited.
                rb.Checked = !rb.Checked;
                //This command hooks the handler back up after the change is reverted.
                rb.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            }
        }

        /// <summary>
        /// Holds the audit rows plus any status rows that SetLogicalAccessHistory adds at the top.
        /// </summary>
        private System.Windows.Forms.ListView listViewResults;
        /// <summary>
        /// Columns are added in the order Field, Original Data, Modified Data, Edited By, DateTime
        /// Edited. Each row's text plus its sub-items must follow that order to land under the
        /// right headers.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Label labelProvider;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        /// <summary>
        /// Holds the six schedule checkboxes. Together with checkBoxAuthMedOrders in groupBox1,
        /// these are the seven boxes wired to checkBox_CheckedChanged.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxSchduleV;
        private System.Windows.Forms.CheckBox checkBoxSchduleIINonNarcotic;
        private System.Windows.Forms.CheckBox checkBoxSchduleIV;
        private System.Windows.Forms.CheckBox checkBoxSchduleIIINonNarcotic;
        private System.Windows.Forms.CheckBox checkBoxSchduleIIINarcotic;
        private System.Windows.Forms.CheckBox checkBoxSchduleIINarcotic;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Shows "Active", and radioEpcsDisabled shows "Inactive". The LogicalAccess setter picks
        /// between them by Enabled, and both share radioButton_CheckedChanged.
        /// </summary>
        private System.Windows.Forms.RadioButton radioEpcsEnabled;
        private System.Windows.Forms.RadioButton radioEpcsDisabled;
        private System.Windows.Forms.CheckBox checkBoxAuthMedOrders;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxDeaNumber;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxVaNumber;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxDeaXNumber;
        private System.Windows.Forms.GroupBox grpBoxCertInfo;
        private System.Windows.Forms.Label labelCertIssuedTo;
        private System.Windows.Forms.Label labelCertIssuer;
        private System.Windows.Forms.TextBox textBoxCertIssuedTo;
        private System.Windows.Forms.TextBox textBoxCertIssuer;
        private System.Windows.Forms.TextBox textBoxCertExpiration;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelCertCRL;
        private System.Windows.Forms.TextBox textBoxCertCRL;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxCertSerial;
        private System.Windows.Forms.Label labelCertThumprint;
        private System.Windows.Forms.TextBox textBoxCertThumbprint;
        private System.Windows.Forms.Label labelCertSerial;
        /// <summary>
        /// Written by DEAExpirationDate in MM/dd/yy form, or emptied when the date is null.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxDateTimeExpiry;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips its
        /// disposal.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Builds the layout and wires buttonOK's Click and CheckedChanged on every checkbox and
        /// radio. Verify is the AcceptButton and Cancel is the CancelButton. All data text boxes
        /// are read-only, and the CRL label and box are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpBoxCertInfo = new System.Windows.Forms.GroupBox();
            this.labelCertIssuedTo = new System.Windows.Forms.Label();
            this.labelCertIssuer = new System.Windows.Forms.Label();
            this.textBoxCertIssuedTo = new System.Windows.Forms.TextBox();
            this.textBoxCertIssuer = new System.Windows.Forms.TextBox();
            this.textBoxCertExpiration = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.labelCertCRL = new System.Windows.Forms.Label();
            this.textBoxCertCRL = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxCertSerial = new System.Windows.Forms.TextBox();
            this.labelCertThumprint = new System.Windows.Forms.Label();
            this.textBoxCertThumbprint = new System.Windows.Forms.TextBox();
            this.labelCertSerial = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxDateTimeExpiry = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.radioEpcsEnabled = new System.Windows.Forms.RadioButton();
            this.radioEpcsDisabled = new System.Windows.Forms.RadioButton();
            this.checkBoxAuthMedOrders = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxDeaNumber = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxVaNumber = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxDeaXNumber = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxSchduleV = new System.Windows.Forms.CheckBox();
            this.checkBoxSchduleIINonNarcotic = new System.Windows.Forms.CheckBox();
            this.checkBoxSchduleIV = new System.Windows.Forms.CheckBox();
            this.checkBoxSchduleIIINonNarcotic = new System.Windows.Forms.CheckBox();
            this.checkBoxSchduleIIINarcotic = new System.Windows.Forms.CheckBox();
            this.checkBoxSchduleIINarcotic = new System.Windows.Forms.CheckBox();
            this.labelProvider = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.listViewResults = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.grpBoxCertInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(534, 553);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(73, 32);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "Verify";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(611, 553);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(73, 32);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.grpBoxCertInfo);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Controls.Add(this.labelProvider);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(696, 597);
            this.panel1.TabIndex = 33;
            // 
            // grpBoxCertInfo
            // 
            this.grpBoxCertInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBoxCertInfo.Controls.Add(this.labelCertIssuedTo);
            this.grpBoxCertInfo.Controls.Add(this.labelCertIssuer);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertIssuedTo);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertIssuer);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertExpiration);
            this.grpBoxCertInfo.Controls.Add(this.label6);
            this.grpBoxCertInfo.Controls.Add(this.labelCertCRL);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertCRL);
            this.grpBoxCertInfo.Controls.Add(this.label1);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertSerial);
            this.grpBoxCertInfo.Controls.Add(this.labelCertThumprint);
            this.grpBoxCertInfo.Controls.Add(this.textBoxCertThumbprint);
            this.grpBoxCertInfo.Controls.Add(this.labelCertSerial);
            this.grpBoxCertInfo.Location = new System.Drawing.Point(17, 258);
            this.grpBoxCertInfo.Name = "grpBoxCertInfo";
            this.grpBoxCertInfo.Size = new System.Drawing.Size(669, 116);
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
            // textBoxCertIssuedTo
            // 
            this.textBoxCertIssuedTo.Location = new System.Drawing.Point(106, 23);
            this.textBoxCertIssuedTo.Name = "textBoxCertIssuedTo";
            this.textBoxCertIssuedTo.ReadOnly = true;
            this.textBoxCertIssuedTo.Size = new System.Drawing.Size(203, 20);
            this.textBoxCertIssuedTo.TabIndex = 15;
            this.textBoxCertIssuedTo.WordWrap = false;
            // 
            // textBoxCertIssuer
            // 
            this.textBoxCertIssuer.Location = new System.Drawing.Point(107, 53);
            this.textBoxCertIssuer.Name = "textBoxCertIssuer";
            this.textBoxCertIssuer.ReadOnly = true;
            this.textBoxCertIssuer.Size = new System.Drawing.Size(202, 20);
            this.textBoxCertIssuer.TabIndex = 16;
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
            this.textBoxCertExpiration.TabIndex = 17;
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
            this.textBoxCertCRL.ReadOnly = true;
            this.textBoxCertCRL.Size = new System.Drawing.Size(174, 20);
            this.textBoxCertCRL.TabIndex = 30;
            this.textBoxCertCRL.TabStop = false;
            this.textBoxCertCRL.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 14;
            this.label1.Text = "Signing Certificate";
            // 
            // textBoxCertSerial
            // 
            this.textBoxCertSerial.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxCertSerial.Location = new System.Drawing.Point(406, 24);
            this.textBoxCertSerial.Name = "textBoxCertSerial";
            this.textBoxCertSerial.ReadOnly = true;
            this.textBoxCertSerial.Size = new System.Drawing.Size(237, 20);
            this.textBoxCertSerial.TabIndex = 18;
            // 
            // labelCertThumprint
            // 
            this.labelCertThumprint.AutoSize = true;
            this.labelCertThumprint.Location = new System.Drawing.Point(340, 56);
            this.labelCertThumprint.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelCertThumprint.Name = "labelCertThumprint";
            this.labelCertThumprint.Size = new System.Drawing.Size(60, 13);
            this.labelCertThumprint.TabIndex = 16;
            this.labelCertThumprint.Text = "Thumbprint";
            // 
            // textBoxCertThumbprint
            // 
            this.textBoxCertThumbprint.CausesValidation = false;
            this.textBoxCertThumbprint.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxCertThumbprint.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxCertThumbprint.Location = new System.Drawing.Point(406, 53);
            this.textBoxCertThumbprint.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCertThumbprint.Name = "textBoxCertThumbprint";
            this.textBoxCertThumbprint.ReadOnly = true;
            this.textBoxCertThumbprint.Size = new System.Drawing.Size(237, 20);
            this.textBoxCertThumbprint.TabIndex = 19;
            // 
            // labelCertSerial
            // 
            this.labelCertSerial.AutoSize = true;
            this.labelCertSerial.Location = new System.Drawing.Point(357, 27);
            this.labelCertSerial.Name = "labelCertSerial";
            this.labelCertSerial.Size = new System.Drawing.Size(43, 13);
            this.labelCertSerial.TabIndex = 24;
            this.labelCertSerial.Text = "Serial #";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxDateTimeExpiry);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.radioEpcsEnabled);
            this.groupBox1.Controls.Add(this.radioEpcsDisabled);
            this.groupBox1.Controls.Add(this.checkBoxAuthMedOrders);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBoxDeaNumber);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.textBoxVaNumber);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.textBoxDeaXNumber);
            this.groupBox1.Location = new System.Drawing.Point(17, 47);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(309, 196);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Provider Info";
            // 
            // textBoxDateTimeExpiry
            // 
            this.textBoxDateTimeExpiry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDateTimeExpiry.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxDateTimeExpiry.Location = new System.Drawing.Point(107, 136);
            this.textBoxDateTimeExpiry.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxDateTimeExpiry.Name = "textBoxDateTimeExpiry";
            this.textBoxDateTimeExpiry.ReadOnly = true;
            this.textBoxDateTimeExpiry.Size = new System.Drawing.Size(175, 20);
            this.textBoxDateTimeExpiry.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(33, 46);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 13);
            this.label8.TabIndex = 30;
            this.label8.Text = "EPCS Status";
            // 
            // radioEpcsEnabled
            // 
            this.radioEpcsEnabled.AutoCheck = false;
            this.radioEpcsEnabled.AutoSize = true;
            this.radioEpcsEnabled.Location = new System.Drawing.Point(116, 46);
            this.radioEpcsEnabled.Name = "radioEpcsEnabled";
            this.radioEpcsEnabled.Size = new System.Drawing.Size(55, 17);
            this.radioEpcsEnabled.TabIndex = 3;
            this.radioEpcsEnabled.TabStop = true;
            this.radioEpcsEnabled.Text = "Active";
            this.radioEpcsEnabled.UseVisualStyleBackColor = true;
            this.radioEpcsEnabled.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioEpcsDisabled
            // 
            this.radioEpcsDisabled.AutoCheck = false;
            this.radioEpcsDisabled.AutoSize = true;
            this.radioEpcsDisabled.Location = new System.Drawing.Point(201, 46);
            this.radioEpcsDisabled.Name = "radioEpcsDisabled";
            this.radioEpcsDisabled.Size = new System.Drawing.Size(63, 17);
            this.radioEpcsDisabled.TabIndex = 4;
            this.radioEpcsDisabled.TabStop = true;
            this.radioEpcsDisabled.Text = "Inactive";
            this.radioEpcsDisabled.UseVisualStyleBackColor = true;
            this.radioEpcsDisabled.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // checkBoxAuthMedOrders
            // 
            this.checkBoxAuthMedOrders.AutoSize = true;
            this.checkBoxAuthMedOrders.Location = new System.Drawing.Point(116, 18);
            this.checkBoxAuthMedOrders.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxAuthMedOrders.Name = "checkBoxAuthMedOrders";
            this.checkBoxAuthMedOrders.Size = new System.Drawing.Size(174, 17);
            this.checkBoxAuthMedOrders.TabIndex = 2;
            this.checkBoxAuthMedOrders.Text = "Authorized to Write Med Orders";
            this.checkBoxAuthMedOrders.UseVisualStyleBackColor = true;
            this.checkBoxAuthMedOrders.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(34, 81);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "DEA Number";
            // 
            // textBoxDeaNumber
            // 
            this.textBoxDeaNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDeaNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxDeaNumber.Location = new System.Drawing.Point(108, 78);
            this.textBoxDeaNumber.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxDeaNumber.Name = "textBoxDeaNumber";
            this.textBoxDeaNumber.ReadOnly = true;
            this.textBoxDeaNumber.Size = new System.Drawing.Size(174, 20);
            this.textBoxDeaNumber.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(42, 110);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(61, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "VA Number";
            // 
            // textBoxVaNumber
            // 
            this.textBoxVaNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxVaNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxVaNumber.Location = new System.Drawing.Point(107, 107);
            this.textBoxVaNumber.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxVaNumber.Name = "textBoxVaNumber";
            this.textBoxVaNumber.ReadOnly = true;
            this.textBoxVaNumber.Size = new System.Drawing.Size(175, 20);
            this.textBoxVaNumber.TabIndex = 6;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(1, 139);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(104, 13);
            this.label10.TabIndex = 11;
            this.label10.Text = "DEA Expiration Date";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(64, 168);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(39, 13);
            this.label11.TabIndex = 12;
            this.label11.Text = "DEA X";
            // 
            // textBoxDeaXNumber
            // 
            this.textBoxDeaXNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDeaXNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBoxDeaXNumber.Location = new System.Drawing.Point(107, 165);
            this.textBoxDeaXNumber.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxDeaXNumber.Name = "textBoxDeaXNumber";
            this.textBoxDeaXNumber.ReadOnly = true;
            this.textBoxDeaXNumber.Size = new System.Drawing.Size(175, 20);
            this.textBoxDeaXNumber.TabIndex = 8;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.checkBoxSchduleV);
            this.groupBox2.Controls.Add(this.checkBoxSchduleIINonNarcotic);
            this.groupBox2.Controls.Add(this.checkBoxSchduleIV);
            this.groupBox2.Controls.Add(this.checkBoxSchduleIIINonNarcotic);
            this.groupBox2.Controls.Add(this.checkBoxSchduleIIINarcotic);
            this.groupBox2.Controls.Add(this.checkBoxSchduleIINarcotic);
            this.groupBox2.Location = new System.Drawing.Point(349, 47);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(329, 196);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Schedules";
            // 
            // checkBoxSchduleV
            // 
            this.checkBoxSchduleV.AutoSize = true;
            this.checkBoxSchduleV.Location = new System.Drawing.Point(11, 141);
            this.checkBoxSchduleV.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSchduleV.Name = "checkBoxSchduleV";
            this.checkBoxSchduleV.Size = new System.Drawing.Size(81, 17);
            this.checkBoxSchduleV.TabIndex = 14;
            this.checkBoxSchduleV.Text = "Schedule V";
            this.checkBoxSchduleV.UseVisualStyleBackColor = true;
            this.checkBoxSchduleV.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxSchduleIINonNarcotic
            // 
            this.checkBoxSchduleIINonNarcotic.AutoSize = true;
            this.checkBoxSchduleIINonNarcotic.Location = new System.Drawing.Point(11, 46);
            this.checkBoxSchduleIINonNarcotic.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSchduleIINonNarcotic.Name = "checkBoxSchduleIINonNarcotic";
            this.checkBoxSchduleIINonNarcotic.Size = new System.Drawing.Size(146, 17);
            this.checkBoxSchduleIINonNarcotic.TabIndex = 10;
            this.checkBoxSchduleIINonNarcotic.Text = "Schedule II Non Narcotic";
            this.checkBoxSchduleIINonNarcotic.UseVisualStyleBackColor = true;
            this.checkBoxSchduleIINonNarcotic.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxSchduleIV
            // 
            this.checkBoxSchduleIV.AutoSize = true;
            this.checkBoxSchduleIV.Location = new System.Drawing.Point(11, 117);
            this.checkBoxSchduleIV.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSchduleIV.Name = "checkBoxSchduleIV";
            this.checkBoxSchduleIV.Size = new System.Drawing.Size(84, 17);
            this.checkBoxSchduleIV.TabIndex = 13;
            this.checkBoxSchduleIV.Text = "Schedule IV";
            this.checkBoxSchduleIV.UseVisualStyleBackColor = true;
            this.checkBoxSchduleIV.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxSchduleIIINonNarcotic
            // 
            this.checkBoxSchduleIIINonNarcotic.AutoSize = true;
            this.checkBoxSchduleIIINonNarcotic.Location = new System.Drawing.Point(11, 93);
            this.checkBoxSchduleIIINonNarcotic.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSchduleIIINonNarcotic.Name = "checkBoxSchduleIIINonNarcotic";
            this.checkBoxSchduleIIINonNarcotic.Size = new System.Drawing.Size(149, 17);
            this.checkBoxSchduleIIINonNarcotic.TabIndex = 12;
            this.checkBoxSchduleIIINonNarcotic.Text = "Schedule III Non Narcotic";
            this.checkBoxSchduleIIINonNarcotic.UseVisualStyleBackColor = true;
            this.checkBoxSchduleIIINonNarcotic.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxSchduleIIINarcotic
            // 
            this.checkBoxSchduleIIINarcotic.AutoSize = true;
            this.checkBoxSchduleIIINarcotic.Location = new System.Drawing.Point(11, 70);
            this.checkBoxSchduleIIINarcotic.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSchduleIIINarcotic.Name = "checkBoxSchduleIIINarcotic";
            this.checkBoxSchduleIIINarcotic.Size = new System.Drawing.Size(126, 17);
            this.checkBoxSchduleIIINarcotic.TabIndex = 11;
            this.checkBoxSchduleIIINarcotic.Text = "Schedule III Narcotic";
            this.checkBoxSchduleIIINarcotic.UseVisualStyleBackColor = true;
            this.checkBoxSchduleIIINarcotic.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBoxSchduleIINarcotic
            // 
            this.checkBoxSchduleIINarcotic.AutoSize = true;
            this.checkBoxSchduleIINarcotic.Location = new System.Drawing.Point(11, 23);
            this.checkBoxSchduleIINarcotic.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxSchduleIINarcotic.Name = "checkBoxSchduleIINarcotic";
            this.checkBoxSchduleIINarcotic.Size = new System.Drawing.Size(123, 17);
            this.checkBoxSchduleIINarcotic.TabIndex = 9;
            this.checkBoxSchduleIINarcotic.Text = "Schedule II Narcotic";
            this.checkBoxSchduleIINarcotic.UseVisualStyleBackColor = true;
            this.checkBoxSchduleIINarcotic.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // labelProvider
            // 
            this.labelProvider.AutoSize = true;
            this.labelProvider.Location = new System.Drawing.Point(49, 18);
            this.labelProvider.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelProvider.Name = "labelProvider";
            this.labelProvider.Size = new System.Drawing.Size(98, 13);
            this.labelProvider.TabIndex = 0;
            this.labelProvider.Text = "DEMO,PROVIDER";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.listViewResults);
            this.panel2.Location = new System.Drawing.Point(12, 400);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(675, 136);
            this.panel2.TabIndex = 20;
            // 
            // listViewResults
            // 
            this.listViewResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.listViewResults.FullRowSelect = true;
            this.listViewResults.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewResults.HideSelection = false;
            this.listViewResults.Location = new System.Drawing.Point(0, 0);
            this.listViewResults.MultiSelect = false;
            this.listViewResults.Name = "listViewResults";
            this.listViewResults.ShowItemToolTips = true;
            this.listViewResults.Size = new System.Drawing.Size(675, 136);
            this.listViewResults.TabIndex = 20;
            this.listViewResults.UseCompatibleStateImageBehavior = false;
            this.listViewResults.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Field";
            this.columnHeader1.Width = 158;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Original Data";
            this.columnHeader2.Width = 180;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Modified Data";
            this.columnHeader3.Width = 152;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Edited By";
            this.columnHeader4.Width = 163;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "DateTime Edited";
            this.columnHeader5.Width = 120;
            // 
            // ProfileVerifyView
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(696, 597);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(712, 636);
            this.Name = "ProfileVerifyView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Verify Provider Profile";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpBoxCertInfo.ResumeLayout(false);
            this.grpBoxCertInfo.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
