/*
 * Shows a modal dialog that asks why an order is printed again: a list of reasons, a comments box,
 * OK and Cancel. The presenter fills the list and turns OK on and off; every user action (reason
 * selection, comment edits, OK, Cancel) is forwarded to the observer given to SetObserver. Filling
 * the list selects nothing, so it raises no event before the observer is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EvneZo.Printing.Swf
{
   internal class PrintReasonChooserDialog : Form, IPrintReasonChooserDialog
   {
      /// <summary>
      /// Set this through SetObserver before the form is shown, because every handler below calls
      /// it without a null check.
      /// </summary>
      private IPrintReasonChooserDialogObserver _observer;

      private TableLayoutPanel tableLayoutPanel1;
      private Label reasonLabel;
      private ListBox reasonListBox;
      private Label commentsLabel;
      private TextBox commentsTextBox;
      private Button okButton;
      private Button cancelButton;

      /// <summary>
      /// Blocks until the dialog closes; the presenter learns the outcome through OkActivated or
      /// CancelActivated.
      /// </summary>
      public void Run()
      {
         ShowDialog();
      }

      /// <summary>
      /// Implemented explicitly so the interface's Close goes to Form.Close, which ends the modal
      /// loop that Run started.
      /// </summary>
      void IPrintReasonChooserDialog.Close()
      {
         Close();
      }

      public void SetObserver(IPrintReasonChooserDialogObserver observer)
      {
         _observer = observer;
      }

      public void SetReasons(IEnumerable<PrintReasonItem> reasons)
      {
         reasonListBox.Items.Clear();
         // The list shows each reason by its Label through DisplayMember, and a selection hands
         // the PrintReasonItem itself back to the observer.
         reasonListBox.Items.AddRange(reasons.Cast<object>().ToArray());
      }

      public void SetOkSensitivity(bool sensitive)
      {
         okButton.Enabled = sensitive;
      }

      public PrintReasonChooserDialog()
      {
         InitializeComponent();
      }

      private void OnReasonSelectionChanged(object sender, EventArgs e)
      {
         // A null selection is reported as unselected rather than cast, so the presenter can turn
         // OK off again.
         if (reasonListBox.SelectedItem == null)
         {
            _observer.ReasonUnselected();
            return;
         }
         _observer.ReasonSelected((PrintReasonItem)reasonListBox.SelectedItem);
      }

      private void OnCommentsChanged(object sender, EventArgs e)
      {
         // Each change sends the whole current text, so the observer only ever needs to keep the
         // latest value.
         _observer.CommentsChanged(commentsTextBox.Text);
      }

      private void OnOkClicked(object sender, EventArgs e)
      {
         // okButton sets no DialogResult, so clicking it leaves the form open until the presenter
         // closes it through IPrintReasonChooserDialog.Close.
         _observer.OkActivated();
      }

      /// <summary>
      /// cancelButton is the form's CancelButton, so Esc also ends the modal loop after this call.
      /// </summary>
      private void OnCancelClicked(object sender, EventArgs e)
      {
         _observer.CancelActivated();
      }

      /// <summary>
      /// One table: the reason label and list, the comments label and box, then OK and Cancel at
      /// the bottom right.
      /// </summary>
      private void InitializeComponent()
      {
         tableLayoutPanel1 = new TableLayoutPanel();
         reasonLabel = new Label();
         reasonListBox = new ListBox();
         commentsLabel = new Label();
         commentsTextBox = new TextBox();
         okButton = new Button();
         cancelButton = new Button();
         tableLayoutPanel1.SuspendLayout();
         SuspendLayout();
         // 
         // tableLayoutPanel1
         // 
         tableLayoutPanel1.ColumnCount = 3;
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel1.Controls.Add(reasonLabel, 0, 0);
         tableLayoutPanel1.Controls.Add(reasonListBox, 0, 1);
         tableLayoutPanel1.Controls.Add(commentsLabel, 0, 2);
         tableLayoutPanel1.Controls.Add(commentsTextBox, 0, 3);
         tableLayoutPanel1.Controls.Add(okButton, 1, 4);
         tableLayoutPanel1.Controls.Add(cancelButton, 2, 4);
         tableLayoutPanel1.SetColumnSpan(reasonLabel, 3);
         tableLayoutPanel1.SetColumnSpan(reasonListBox, 3);
         tableLayoutPanel1.SetColumnSpan(commentsLabel, 3);
         tableLayoutPanel1.SetColumnSpan(commentsTextBox, 3);
         tableLayoutPanel1.Dock = DockStyle.Fill;
         tableLayoutPanel1.Name = "tableLayoutPanel1";
         tableLayoutPanel1.RowCount = 5;
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.TabIndex = 0;
         // 
         // reasonLabel
         // 
         reasonLabel.AutoSize = true;
         reasonLabel.Name = "reasonLabel";
         reasonLabel.Text = "&Reason for printing again:";
         // 
         // reasonListBox
         // 
         reasonListBox.DisplayMember = "Label";
         reasonListBox.Dock = DockStyle.Fill;
         reasonListBox.IntegralHeight = false;
         reasonListBox.Name = "reasonListBox";
         reasonListBox.TabIndex = 1;
         reasonListBox.SelectedIndexChanged += OnReasonSelectionChanged;
         // 
         // commentsLabel
         // 
         commentsLabel.AutoSize = true;
         commentsLabel.Name = "commentsLabel";
         commentsLabel.Text = "C&omments:";
         // 
         // commentsTextBox
         // 
         commentsTextBox.Dock = DockStyle.Fill;
         commentsTextBox.Multiline = true;
         commentsTextBox.Name = "commentsTextBox";
         commentsTextBox.Size = new Size(360, 60);
         commentsTextBox.TabIndex = 3;
         commentsTextBox.TextChanged += OnCommentsChanged;
         // 
         // okButton
         // 
         okButton.MinimumSize = new Size(75, 0);
         okButton.Name = "okButton";
         okButton.Size = new Size(75, 23);
         okButton.TabIndex = 4;
         okButton.Text = "&OK";
         okButton.UseVisualStyleBackColor = true;
         okButton.Click += OnOkClicked;
         // 
         // cancelButton
         // 
         cancelButton.DialogResult = DialogResult.Cancel;
         cancelButton.MinimumSize = new Size(75, 0);
         cancelButton.Name = "cancelButton";
         cancelButton.Size = new Size(75, 23);
         cancelButton.TabIndex = 5;
         cancelButton.Text = "&Cancel";
         cancelButton.UseVisualStyleBackColor = true;
         cancelButton.Click += OnCancelClicked;
         // 
         // PrintReasonChooserDialog
         // 
         AcceptButton = okButton;
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         CancelButton = cancelButton;
         ClientSize = new Size(380, 300);
         Controls.Add(tableLayoutPanel1);
         FormBorderStyle = FormBorderStyle.FixedDialog;
         MaximizeBox = false;
         MinimizeBox = false;
         Name = "PrintReasonChooserDialog";
         ShowInTaskbar = false;
         StartPosition = FormStartPosition.CenterParent;
         Text = "Print Reason";
         tableLayoutPanel1.ResumeLayout(false);
         tableLayoutPanel1.PerformLayout();
         ResumeLayout(false);
      }
   }
}
