/*
 * Shows a modal batch print dialog: one row per order with the order's label, a template list
 * filled from the row's templates and a printer list, then the multiple-per-page check box, OK and
 * Cancel. Each row is bound to its BatchPrintItem both ways: a choice made in a list is stored in
 * the item, and a choice the item reports through PropertyChanged is shown in the list. The other
 * user actions (the check box, OK, Cancel) are forwarded to the observer given to SetObserver,
 * which must therefore come before SetMultiplePerPage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvneZo.Templates;

namespace EvneZo.Printing.Swf
{
   internal class BatchPrintDialog : Form, IBatchPrintDialog
   {
      /// <summary>
      /// The form's height without order rows, and the height each row adds.
      /// </summary>
      private const int BASE_HEIGHT = 110;
      private const int ROW_HEIGHT = 29;

      private IBatchPrintDialogObserver _observer;

      private TableLayoutPanel tableLayoutPanel1;
      private GroupBox ordersGroupBox;
      private TableLayoutPanel ordersTableLayoutPanel;
      private Label lblOrder;
      private Label lblTemplate;
      private Label lblPrinter;
      private CheckBox multiplePerPageCheckBox;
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

      public void SetObserver(IBatchPrintDialogObserver observer)
      {
         _observer = observer;
      }

      public void ShowSelectionsRequired()
      {
         MessageBox.Show(this, "A template and a printer must be selected for every order.", "Selections Required");
      }

      public void SetMultiplePerPage(bool multiplePerPage)
      {
         multiplePerPageCheckBox.Checked = multiplePerPage;
      }

      /// <summary>
      /// Adds one row per item below the header row; every row offers the same printers.
      /// </summary>
      public void SetItems(IEnumerable<BatchPrintItem> items, IEnumerable<Printer> printers)
      {
         var printerList = printers.Cast<object>().ToArray();
         ordersTableLayoutPanel.SuspendLayout();
         foreach (var item in items)
         {
            var row = ordersTableLayoutPanel.RowCount++;
            var batchItem = item;
            ordersTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, ROW_HEIGHT));
            ordersTableLayoutPanel.Controls.Add(new Label { AutoSize = true, Anchor = AnchorStyles.Left, Text = item.Printable.Label }, 0, row);
            ordersTableLayoutPanel.Controls.Add(BoundComboBox(item, "SelectedTemplate", item.Templates.Cast<object>().ToArray(),
               () => batchItem.SelectedTemplate, choice => batchItem.SelectedTemplate = (TemplateEntry)choice), 1, row);
            ordersTableLayoutPanel.Controls.Add(BoundComboBox(item, "SelectedPrinter", printerList,
               () => batchItem.SelectedPrinter, choice => batchItem.SelectedPrinter = (Printer?)choice), 2, row);
         }
         ordersTableLayoutPanel.ResumeLayout(true);
         ClientSize = new Size(ClientSize.Width, BASE_HEIGHT + ROW_HEIGHT * (ordersTableLayoutPanel.RowCount - 1));
      }

      public BatchPrintDialog()
      {
         InitializeComponent();
      }

      /// <summary>
      /// A list of the choices, showing their names, that starts at the item's choice (none when it
      /// has none), stores each choice in the item and follows the item's changes of that property.
      /// </summary>
      private static ComboBox BoundComboBox(INotifyPropertyChanged item, string property, object[] choices, Func<object> get, Action<object> set)
      {
         var comboBox = new ComboBox
                        {
                           DisplayMember = "Name",
                           DropDownStyle = ComboBoxStyle.DropDownList,
                           Size = new Size(240, 21)
                        };
         comboBox.Items.AddRange(choices);
         comboBox.SelectedItem = get();
         comboBox.SelectedIndexChanged += (sender, e) => set(comboBox.SelectedItem);
         item.PropertyChanged += (sender, e) =>
         {
            if (e.PropertyName == property && !Equals(comboBox.SelectedItem, get()))
               comboBox.SelectedItem = get();
         };
         return comboBox;
      }

      private void OnMultiplePerPageCheckedChanged(object sender, EventArgs e)
      {
         _observer.OnMultiplePerPageChanged(multiplePerPageCheckBox.Checked);
      }

      /// <summary>
      /// OK does not close the form; the presenter closes it once every row has both choices.
      /// </summary>
      private void OnOkClicked(object sender, EventArgs e)
      {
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
      /// The outer table holds the orders group box and the check box above OK and Cancel. The
      /// group's table has a header row (Order, Template, Printer); SetItems adds the order rows.
      /// </summary>
      private void InitializeComponent()
      {
         tableLayoutPanel1 = new TableLayoutPanel();
         ordersGroupBox = new GroupBox();
         ordersTableLayoutPanel = new TableLayoutPanel();
         lblOrder = new Label();
         lblTemplate = new Label();
         lblPrinter = new Label();
         multiplePerPageCheckBox = new CheckBox();
         okButton = new Button();
         cancelButton = new Button();
         tableLayoutPanel1.SuspendLayout();
         ordersGroupBox.SuspendLayout();
         ordersTableLayoutPanel.SuspendLayout();
         SuspendLayout();
         // 
         // tableLayoutPanel1
         // 
         tableLayoutPanel1.ColumnCount = 3;
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel1.Controls.Add(ordersGroupBox, 0, 0);
         tableLayoutPanel1.Controls.Add(multiplePerPageCheckBox, 0, 1);
         tableLayoutPanel1.Controls.Add(okButton, 1, 2);
         tableLayoutPanel1.Controls.Add(cancelButton, 2, 2);
         tableLayoutPanel1.SetColumnSpan(ordersGroupBox, 3);
         tableLayoutPanel1.SetColumnSpan(multiplePerPageCheckBox, 3);
         tableLayoutPanel1.Dock = DockStyle.Fill;
         tableLayoutPanel1.Name = "tableLayoutPanel1";
         tableLayoutPanel1.RowCount = 3;
         tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.TabIndex = 0;
         // 
         // ordersGroupBox
         // 
         ordersGroupBox.Controls.Add(ordersTableLayoutPanel);
         ordersGroupBox.Dock = DockStyle.Fill;
         ordersGroupBox.Name = "ordersGroupBox";
         ordersGroupBox.TabIndex = 1;
         ordersGroupBox.TabStop = false;
         ordersGroupBox.Text = "Orders";
         // 
         // ordersTableLayoutPanel
         // 
         ordersTableLayoutPanel.ColumnCount = 3;
         ordersTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         ordersTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
         ordersTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
         ordersTableLayoutPanel.Controls.Add(lblOrder, 0, 0);
         ordersTableLayoutPanel.Controls.Add(lblTemplate, 1, 0);
         ordersTableLayoutPanel.Controls.Add(lblPrinter, 2, 0);
         ordersTableLayoutPanel.Dock = DockStyle.Fill;
         ordersTableLayoutPanel.Name = "ordersTableLayoutPanel";
         ordersTableLayoutPanel.RowCount = 1;
         ordersTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
         ordersTableLayoutPanel.TabIndex = 0;
         // 
         // lblOrder
         // 
         lblOrder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         lblOrder.AutoSize = true;
         lblOrder.Name = "lblOrder";
         lblOrder.Text = "Order";
         // 
         // lblTemplate
         // 
         lblTemplate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         lblTemplate.AutoSize = true;
         lblTemplate.Name = "lblTemplate";
         lblTemplate.Text = "Template";
         // 
         // lblPrinter
         // 
         lblPrinter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         lblPrinter.AutoSize = true;
         lblPrinter.Name = "lblPrinter";
         lblPrinter.Text = "Printer";
         // 
         // multiplePerPageCheckBox
         // 
         multiplePerPageCheckBox.AutoSize = true;
         multiplePerPageCheckBox.Name = "multiplePerPageCheckBox";
         multiplePerPageCheckBox.TabIndex = 2;
         multiplePerPageCheckBox.Text = "Print &Multiple Orders Per Page";
         multiplePerPageCheckBox.UseVisualStyleBackColor = true;
         multiplePerPageCheckBox.CheckedChanged += OnMultiplePerPageCheckedChanged;
         // 
         // okButton
         // 
         okButton.MinimumSize = new Size(75, 0);
         okButton.Name = "okButton";
         okButton.Size = new Size(75, 23);
         okButton.TabIndex = 3;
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
         cancelButton.TabIndex = 4;
         cancelButton.Text = "&Cancel";
         cancelButton.UseVisualStyleBackColor = true;
         cancelButton.Click += OnCancelClicked;
         // 
         // BatchPrintDialog
         // 
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         CancelButton = cancelButton;
         ClientSize = new Size(760, BASE_HEIGHT);
         Controls.Add(tableLayoutPanel1);
         MaximizeBox = false;
         MinimizeBox = false;
         Name = "BatchPrintDialog";
         ShowInTaskbar = false;
         StartPosition = FormStartPosition.CenterParent;
         Text = "Batch Print";
         ordersTableLayoutPanel.ResumeLayout(false);
         ordersTableLayoutPanel.PerformLayout();
         ordersGroupBox.ResumeLayout(false);
         ordersGroupBox.PerformLayout();
         tableLayoutPanel1.ResumeLayout(false);
         tableLayoutPanel1.PerformLayout();
         ResumeLayout(false);
         PerformLayout();
      }
   }
}
