/*
 * Shows a modal print dialog with one row each for Non-CII, CII and C35 prescriptions. Each row
 * pairs a template list with a printer list, a page-setup button and a preview button. The
 * presenter fills and selects these lists through the public Set and Select methods. Every user
 * action (selection changes, the checkbox, OK, Cancel and both kinds of preview) is forwarded to
 * the observer given to SetObserver. SetObserver must therefore be called before lists are bound
 * or selected, because those calls raise handlers that use the observer directly. Within a row,
 * the template combo's enabled state decides the printer combo's, which in turn decides the row's
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using EvneZo.Mapping;
using EvneZo.Templates;

namespace EvneZo.Printing.Swf
{
   internal class CustomPrintDialog : Form, ICustomPrintDialog
   {
      /// <summary>
      /// Receives every user event; it stays null until SetObserver runs, and no handler checks for
      /// null.
      /// </summary>
      private ICustomPrintDialogObserver _observer;
      /// <summary>
      /// Used only by ShowPreview to turn a PrintCommand into the PrintDocument that the preview
      /// window renders.
      /// </summary>
      private readonly IMapper<PrintCommand, PrintDocument> _printMapper;

      private IContainer components;
      private TableLayoutPanel tableLayoutPanel1;
      private Button printButton;
      private Button cancelButton;
      private TableLayoutPanel tableLayoutPanel2;
      private GroupBox printFormatGroupBox;
      private TableLayoutPanel tableLayoutPanel3;
      private Label nrmLabel;
      private Label ciiLabel;
      private Label c35Label;
      private ComboBox nrmComboBox;
      private ComboBox ciiComboBox;
      private ComboBox c35ComboBox;
      private CheckBox multiplePerPageCheckBox;
      private Button previewButton;
      public ComboBox nrmPrinterComboBox;
      private ComboBox ciiPrinterComboBox;
      private ComboBox c35PrinterComboBox;
      private Button nrmPrinterProps;
      private Button ciiPrinterProps;
      private Button c35PrinterProps;
      private Label lblTemplate;
      private Label lblPrinter;
      private Button btnNrmPrinterPreview;
      private Button btnCiiPrinterPreview;
      private Button btnC35PrinterPreview;

      /// <summary>
      /// Blocks until the dialog closes. The DialogResult is discarded, so the presenter learns the
      /// outcome only through PrintActivated or CancelActivated.
      /// </summary>
      public void Run()
      {
         ShowDialog();
      }

      public void WarnUserPrinterRequired()
      {
         MessageBox.Show(this, "A printer must be selected.", "Printer Required");
      }

      public void WarnUserTemplatesRequired()
      {
         MessageBox.Show(this, "A C35, CII, and Non-CII template must be selected.", "Templates Required");
      }

      /// <summary>
      /// Each call maps a fresh PrintDocument. The window title uses the first item's Target, so a
      /// Target of X gives "X Preview". The Any check keeps First from throwing on an empty
      /// command, which leaves the default title.
      /// </summary>
      public void ShowPreview(PrintCommand command)
      {
         using (var document = _printMapper.Map(command))
         using (var previewDialog = new PrintPreviewDialog
                             {
                                Document = document,
                                UseAntiAlias = true,
                                Width = 600,
                                Height = 800
                             })
         {
            if (command.Items.Any())
               previewDialog.Text = string.Format("{0} Preview", command.Items.First().Target);

            previewDialog.ShowDialog();
         }
      }

      /// <summary>
      /// Layout is suspended while the labels change. The template combos are set to width 10 so
      /// that, when layout resumes, their width comes from the table's re-layout of their
      /// fill-docked cells rather than from their previous size.
      /// </summary>
      public void SetTemplateLabels(string nrm_Label, string cii_Label, string c35_Label)
      {
         SuspendLayout();
         nrmLabel.Text = nrm_Label;
         ciiLabel.Text = cii_Label;
         c35Label.Text = c35_Label;
         nrmComboBox.Width = 10;
         ciiComboBox.Width = 10;
         c35ComboBox.Width = 10;
         ResumeLayout(true);
      }

      /// <summary>
      /// Enabled cascades down each row: template combo, then printer combo, then the Properties
      /// and Preview buttons. A disabled template therefore disables its whole row.
      /// </summary>
      public void SetTemplateSensitivity(bool nrmSensitive,
                                                 bool ciiSensitive,
                                                 bool c35Sensitive)
      {
         nrmComboBox.Enabled = nrmSensitive;
         ciiComboBox.Enabled = ciiSensitive;
         c35ComboBox.Enabled = c35Sensitive;
         nrmPrinterComboBox.Enabled = nrmComboBox.Enabled;
         ciiPrinterComboBox.Enabled = ciiComboBox.Enabled;
         c35PrinterComboBox.Enabled = c35ComboBox.Enabled;
         nrmPrinterProps.Enabled = nrmPrinterComboBox.Enabled;
         ciiPrinterProps.Enabled = ciiPrinterComboBox.Enabled;
         c35PrinterProps.Enabled = c35PrinterComboBox.Enabled;
         btnNrmPrinterPreview.Enabled = nrmPrinterComboBox.Enabled;
         btnCiiPrinterPreview.Enabled = ciiPrinterComboBox.Enabled;
         btnC35PrinterPreview.Enabled = c35PrinterComboBox.Enabled;
      }

      /// <summary>
      /// Each template setter binds a new List copy of the sequence; binding can raise
      /// SelectedIndexChanged, which reaches the observer.
      /// </summary>
      public void SetCiiTemplates(IEnumerable<TemplateEntry> templates)
      {
         ciiComboBox.DataSource = new List<TemplateEntry>(templates);
      }

      public void SetNrmTemplates(IEnumerable<TemplateEntry> templates)
      {
         nrmComboBox.DataSource = new List<TemplateEntry>(templates);
      }

      public void SetC35Templates(IEnumerable<TemplateEntry> templates)
      {
         c35ComboBox.DataSource = new List<TemplateEntry>(templates);
      }

      public void SetObserver(ICustomPrintDialogObserver observer)
      {
         _observer = observer;
      }

      public void SetMultiplePerPage(bool multiplePerPage)
      {
         multiplePerPageCheckBox.Checked = multiplePerPage;
      }

      /// <summary>
      /// A non-negative index is applied directly. A negative index auto-selects only when exactly
      /// one template exists: with one entry, -1 selects index 0, and with three entries the
      /// selection is left alone.
      /// </summary>
      public void SelectNrmTemplate(int index)
      {
         if (index >= 0)
         {
            nrmComboBox.SelectedIndex = index;
            return;
         }

         if (nrmComboBox.Items.Count == 1)
            nrmComboBox.SelectedIndex = 0;
      }

      /// <summary>
      /// Same selection rule as SelectNrmTemplate, applied to the CII list.
      /// </summary>
      public void SelectCiiTemplate(int index)
      {
         if (index >= 0)
         {
            ciiComboBox.SelectedIndex = index;
            return;
         }

         if (ciiComboBox.Items.Count == 1)
            ciiComboBox.SelectedIndex = 0;
      }

      /// <summary>
      /// Same selection rule as SelectNrmTemplate, applied to the C35 list.
      /// </summary>
      public void SelectC35Template(int index)
      {
         if (index >= 0)
         {
            c35ComboBox.SelectedIndex = index;
            return;
         }

         if (c35ComboBox.Items.Count == 1)
            c35ComboBox.SelectedIndex = 0;
      }

      public void SelectPrinter(int index)
      {
      }

      /// <summary>
      /// The sequence is enumerated once, or reused if it is already an array. Each combo gets its
      /// own List so that the combos do not share one binding position and move together. Only the
      /// printer combos are re-synced with the template combos' Enabled state; the buttons are not.
      /// </summary>
      public void SetPrinters(IEnumerable<Printer> printers)
      {
         var list = (printers as Printer[]) ?? printers.ToArray();
         nrmPrinterComboBox.DataSource = new List<Printer>(list);
         ciiPrinterComboBox.DataSource = new List<Printer>(list);
         c35PrinterComboBox.DataSource = new List<Printer>(list);
         nrmPrinterComboBox.Enabled = nrmComboBox.Enabled;
         ciiPrinterComboBox.Enabled = ciiComboBox.Enabled;
         c35PrinterComboBox.Enabled = c35ComboBox.Enabled;
      }

      /// <summary>
      /// Must follow SetPrinters, since each DataSource is cast to List&lt;Printer&gt;. A new
      /// PrinterSettings reports the system default printer, which serves as the fallback name. A
      /// null argument or a name with no match leaves that row's selection unchanged.
      /// </summary>
      public void SetDefaultPrinters(Printer? normal, Printer? cii, Printer? c35)
      {
         var sd = new PrinterSettings();
         string defPrinter = sd.PrinterName;
        
         if(normal != null)
         {
            var defprt = FindPrinterInList((List<Printer>)nrmPrinterComboBox.DataSource, normal.Value.Name, defPrinter);
            if (defprt > -1)
               nrmPrinterComboBox.SelectedIndex = defprt;
         }

         if (cii !=null)
         {
            var defprt = FindPrinterInList((List<Printer>)ciiPrinterComboBox.DataSource, cii.Value.Name, defPrinter);
            if (defprt > -1)
               ciiPrinterComboBox.SelectedIndex = defprt;
         }
        
         if (c35 != null)
         { 
            var defprt = FindPrinterInList((List<Printer>)c35PrinterComboBox.DataSource, c35.Value.Name, defPrinter);
            if (defprt > -1)
               c35PrinterComboBox.SelectedIndex = defprt;
         }
      }

      /// <summary>
      /// The comparison is case-insensitive because both sides are upper-cased. The requested name
      /// is tried first and the default name second. For example, with list [A, B], "b" returns 1,
      /// and "z" with default "a" returns 0.
      /// </summary>
      private int FindPrinterInList(List<Printer> list, string printerName, string defPrinterName)
      {
         int defprt = list.IndexOf(list.FirstOrDefault(p => p.Name.ToUpper() == printerName.ToUpper()));
         return defprt != -1 ? defprt : list.IndexOf(list.FirstOrDefault(p => p.Name.ToUpper() == defPrinterName.ToUpper()));
      }

      public void SetPrinterStatus(string status)
      {
      }

      public void SetPrinterType(string type)
      {
      }

      public void SetPrinterWhere(string where)
      {
      }

      public void SetPrinterComment(string comment)
      {
      }

      /// <summary>
      /// InitializeComponent must run first because it creates every control that the other members
      /// touch.
      /// </summary>
      public CustomPrintDialog(IMapper < PrintCommand, PrintDocument > printMapper)
      {
         InitializeComponent();
         _printMapper = printMapper;
         multiplePerPageCheckBox.Enabled = true;
      }

      /// <summary>
      /// OK does not close the form; closing happens when the presenter calls
      /// ICustomPrintDialog.Close.
      /// </summary>
      private void OnPrintClicked(object sender, EventArgs e)
      {
         _observer.PrintActivated();
      }

      /// <summary>
      /// Because cancelButton carries DialogResult.Cancel and is the form's CancelButton, a click
      /// or Esc also ends the modal loop after this call.
      /// </summary>
      private void OnCancelClicked(object sender, EventArgs e)
      {
         _observer.CancelActivated();
      }

      /// <summary>
      /// A null SelectedItem, as with an empty or cleared list, is reported as an unselection
      /// instead of being cast.
      /// </summary>
      private void OnNonCiiTemplateSelectionChanged(object sender, EventArgs e)
      {
         if (nrmComboBox.SelectedItem == null)
         {
            _observer.NrmTemplateUnselected();
            return;
         }
         _observer.NrmTemplateSelected((TemplateEntry)nrmComboBox.SelectedItem);
      }

      private void OnCiiTemplateSelectionChanged(object sender, EventArgs e)
      {
         if (ciiComboBox.SelectedItem == null)
         {
            _observer.CiiTemplateUnselected();
            return;
         }
         _observer.CiiTemplateSelected((TemplateEntry)ciiComboBox.SelectedItem);
      }

      private void c35ComboBox_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (c35ComboBox.SelectedItem == null)
         {
            _observer.C35TemplateUnselected();
            return;
         }
         _observer.C35TemplateSelected((TemplateEntry)c35ComboBox.SelectedItem);
      }

      private void OnMultiplePerPageCheckedChanged(object sender, EventArgs e)
      {
         _observer.MultipleOrdersPerPageChanged(multiplePerPageCheckBox.Checked);
      }

      private void OnPreviewClicked(object sender, EventArgs e)
      {
         _observer.PreviewActivated();
      }

      private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
      {

      }

      /// <summary>
      /// The dialog targets the printer named by the combo's display text, which is its Name via
      /// DisplayMember. It works on a fresh PageSettings that nothing keeps afterwards.
      /// </summary>
      private void nrmPrinterProps_Click(object sender, EventArgs e)
      {
         if (nrmPrinterComboBox.SelectedItem == null)
            return;

         var pageDlg = new PageSetupDialog
         {
            PrinterSettings = new PrinterSettings { PrinterName = nrmPrinterComboBox.GetItemText(nrmPrinterComboBox.SelectedItem) },
            PageSettings = new PageSettings()
         };
         pageDlg.ShowDialog();
         pageDlg.Dispose();
      }

      /// <summary>
      /// Same as the Non-CII handler, using the CII printer combo.
      /// </summary>
      private void ciiPrinterProps_Click(object sender, EventArgs e)
      {
         if (ciiPrinterComboBox.SelectedItem == null)
            return;

         var pageDlg = new PageSetupDialog
         {
            PrinterSettings = new PrinterSettings { PrinterName = ciiPrinterComboBox.GetItemText(ciiPrinterComboBox.SelectedItem) },
            PageSettings = new PageSettings()
         };
         pageDlg.ShowDialog();
         pageDlg.Dispose();
      }

      /// <summary>
      /// Same as the Non-CII handler, using the C35 printer combo.
      /// </summary>
      private void c35PrinterProps_Click(object sender, EventArgs e)
      {
         if (c35PrinterComboBox.SelectedItem == null)
            return;

         var pageDlg = new PageSetupDialog
         {
            PrinterSettings = new PrinterSettings { PrinterName = c35PrinterComboBox.GetItemText(c35PrinterComboBox.SelectedItem) },
            PageSettings = new PageSettings()
         };
         pageDlg.ShowDialog();
         pageDlg.Dispose();
      }

      /// <summary>
      /// Mirrors the template handlers: null reports unselection, otherwise the bound Printer is
      /// passed on.
      /// </summary>
      private void nonCiiPrinterComboBox_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (nrmPrinterComboBox.SelectedItem == null)
         {
            _observer.NrmPrinterUnselected();
            return;
         }
      
         _observer.NrmPrinterSelected((Printer)nrmPrinterComboBox.SelectedItem);
      }

      private void ciiPrinterComboBox_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (ciiPrinterComboBox.SelectedItem == null)
         {
            _observer.CiiPrinterUnselected();
            return;
         }
         _observer.CiiPrinterSelected((Printer)ciiPrinterComboBox.SelectedItem);
      }

      private void c35PrinterComboBox_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (c35PrinterComboBox.SelectedItem == null)
         {
            _observer.C35PrinterUnselected();
            return;
         }

         _observer.C35PrinterSelected((Printer)c35PrinterComboBox.SelectedItem);
      }

       /// <summary>
       /// Each row's preview button sends a fixed key naming its row; the bottom Preview button
       /// calls PreviewActivated without a key.
       /// </summary>
       private void btnNonCiiPrinterPreview_Click(object sender, EventArgs e)
      {
         _observer.TemplateTypePreviewActivated("NRMPRESCRIPTION");
      }

      private void btnCiiPrinterPreview_Click(object sender, EventArgs e)
      {
         _observer.TemplateTypePreviewActivated("CIIPRESCRIPTION");
      }

      private void btnC35PrintPreview_Click(object sender, EventArgs e)
      {
         _observer.TemplateTypePreviewActivated("C35PRESCRIPTION");
      }

      /// <summary>
      /// Explicit implementation lets the presenter close the form through the interface; it
      /// forwards to Form.Close.
      /// </summary>
      void ICustomPrintDialog.Close()
      {
         Close();
      }

      /// <summary>
      /// Releases the components container when disposing, then lets the base form dispose its
      /// controls.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
            components.Dispose();
         base.Dispose(disposing);
      }

      /// <summary>
      /// The outer table holds the format group box above a button row of OK, Cancel and Preview.
      /// The inner five-column table has a header row, then one row each for Non-CII, CII and C35
      /// with template, printer, Properties and Preview columns, then the checkbox. Template combos
      /// are DropDownList, while the printer combos keep the default editable style.
      /// </summary>
      private void InitializeComponent()
      {
         tableLayoutPanel1 = new TableLayoutPanel();
         printButton = new Button();
         cancelButton = new Button();
         tableLayoutPanel2 = new TableLayoutPanel();
         printFormatGroupBox = new GroupBox();
         tableLayoutPanel3 = new TableLayoutPanel();
         nrmLabel = new Label();
         ciiLabel = new Label();
         nrmComboBox = new ComboBox();
         ciiComboBox = new ComboBox();
         multiplePerPageCheckBox = new CheckBox();
         c35ComboBox = new ComboBox();
         nrmPrinterComboBox = new ComboBox();
         ciiPrinterComboBox = new ComboBox();
         c35PrinterComboBox = new ComboBox();
         nrmPrinterProps = new Button();
         ciiPrinterProps = new Button();
         c35PrinterProps = new Button();
         lblTemplate = new Label();
         lblPrinter = new Label();
         c35Label = new Label();
         btnNrmPrinterPreview = new Button();
         btnCiiPrinterPreview = new Button();
         btnC35PrinterPreview = new Button();
         previewButton = new Button();
         tableLayoutPanel1.SuspendLayout();
         tableLayoutPanel2.SuspendLayout();
         printFormatGroupBox.SuspendLayout();
         tableLayoutPanel3.SuspendLayout();
         SuspendLayout();
         // 
         // tableLayoutPanel1
         // 
         tableLayoutPanel1.AutoSize = true;
         tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         tableLayoutPanel1.ColumnCount = 3;
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel1.Controls.Add(printButton, 0, 1);
         tableLayoutPanel1.Controls.Add(cancelButton, 1, 1);
         tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
         tableLayoutPanel1.Controls.Add(previewButton, 2, 1);
         tableLayoutPanel1.Dock = DockStyle.Fill;
         tableLayoutPanel1.Location = new Point(0, 0);
         tableLayoutPanel1.Name = "tableLayoutPanel1";
         tableLayoutPanel1.RowCount = 2;
         tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.Size = new Size(856, 205);
         tableLayoutPanel1.TabIndex = 0;
         tableLayoutPanel1.Paint += tableLayoutPanel1_Paint;
         // 
         // printButton
         // 
         printButton.AutoSize = true;
         printButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         printButton.Dock = DockStyle.Right;
         printButton.Location = new Point(616, 179);
         printButton.MinimumSize = new Size(75, 0);
         printButton.Name = "printButton";
         printButton.Size = new Size(75, 23);
         printButton.TabIndex = 0;
         printButton.Text = "&OK";
         printButton.UseVisualStyleBackColor = true;
         printButton.Click += OnPrintClicked;
         // 
         // cancelButton
         // 
         cancelButton.AutoSize = true;
         cancelButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         cancelButton.DialogResult = DialogResult.Cancel;
         cancelButton.Dock = DockStyle.Fill;
         cancelButton.Location = new Point(697, 179);
         cancelButton.MinimumSize = new Size(75, 0);
         cancelButton.Name = "cancelButton";
         cancelButton.Size = new Size(75, 23);
         cancelButton.TabIndex = 1;
         cancelButton.Text = "&Cancel";
         cancelButton.UseVisualStyleBackColor = true;
         cancelButton.Click += OnCancelClicked;
         // 
         // tableLayoutPanel2
         // 
         tableLayoutPanel2.ColumnCount = 1;
         tableLayoutPanel1.SetColumnSpan(tableLayoutPanel2, 3);
         tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel2.Controls.Add(printFormatGroupBox, 0, 0);
         tableLayoutPanel2.Dock = DockStyle.Fill;
         tableLayoutPanel2.Location = new Point(3, 3);
         tableLayoutPanel2.Name = "tableLayoutPanel2";
         tableLayoutPanel2.RowCount = 3;
         tableLayoutPanel2.RowStyles.Add(new RowStyle());
         tableLayoutPanel2.RowStyles.Add(new RowStyle());
         tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
         tableLayoutPanel2.Size = new Size(850, 170);
         tableLayoutPanel2.TabIndex = 2;
         // 
         // printFormatGroupBox
         // 
         printFormatGroupBox.AutoSize = true;
         printFormatGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         printFormatGroupBox.Controls.Add(tableLayoutPanel3);
         printFormatGroupBox.Dock = DockStyle.Fill;
         printFormatGroupBox.Location = new Point(3, 3);
         printFormatGroupBox.Name = "printFormatGroupBox";
         printFormatGroupBox.Size = new Size(858, 158);
         printFormatGroupBox.TabIndex = 1;
         printFormatGroupBox.TabStop = false;
         printFormatGroupBox.Text = "Print Formats";
         // 
         // tableLayoutPanel3
         // 
         tableLayoutPanel3.AutoSize = true;
         tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         tableLayoutPanel3.ColumnCount = 5;
         tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 82F));
         tableLayoutPanel3.Controls.Add(nrmLabel, 0, 1);
         tableLayoutPanel3.Controls.Add(ciiLabel, 0, 2);
         tableLayoutPanel3.Controls.Add(nrmComboBox, 1, 1);
         tableLayoutPanel3.Controls.Add(ciiComboBox, 1, 2);
         tableLayoutPanel3.Controls.Add(multiplePerPageCheckBox, 0, 4);
         tableLayoutPanel3.Controls.Add(c35ComboBox, 1, 3);
         tableLayoutPanel3.Controls.Add(nrmPrinterComboBox, 2, 1);
         tableLayoutPanel3.Controls.Add(ciiPrinterComboBox, 2, 2);
         tableLayoutPanel3.Controls.Add(c35PrinterComboBox, 2, 3);
         tableLayoutPanel3.Controls.Add(nrmPrinterProps, 3, 1);
         tableLayoutPanel3.Controls.Add(ciiPrinterProps, 3, 2);
         tableLayoutPanel3.Controls.Add(c35PrinterProps, 3, 3);
         tableLayoutPanel3.Controls.Add(lblTemplate, 1, 0);
         tableLayoutPanel3.Controls.Add(lblPrinter, 2, 0);
         tableLayoutPanel3.Controls.Add(c35Label, 0, 3);
         tableLayoutPanel3.Controls.Add(btnNrmPrinterPreview, 4, 1);
         tableLayoutPanel3.Controls.Add(btnCiiPrinterPreview, 4, 2);
         tableLayoutPanel3.Controls.Add(btnC35PrinterPreview, 4, 3);
         tableLayoutPanel3.Dock = DockStyle.Fill;
         tableLayoutPanel3.Location = new Point(3, 16);
         tableLayoutPanel3.Name = "tableLayoutPanel3";
         tableLayoutPanel3.RowCount = 5;
         tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
         tableLayoutPanel3.RowStyles.Add(new RowStyle());
         tableLayoutPanel3.RowStyles.Add(new RowStyle());
         tableLayoutPanel3.RowStyles.Add(new RowStyle());
         tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
         tableLayoutPanel3.Size = new Size(852, 139);
         tableLayoutPanel3.TabIndex = 0;
         // 
         // nrmLabel
         // 
         nrmLabel.AutoSize = true;
         nrmLabel.Dock = DockStyle.Fill;
         nrmLabel.Location = new Point(3, 20);
         nrmLabel.Name = "nrmLabel";
         nrmLabel.Size = new Size(46, 29);
         nrmLabel.TabIndex = 0;
         nrmLabel.Text = "Non-CII:";
         nrmLabel.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // ciiLabel
         // 
         ciiLabel.AutoSize = true;
         ciiLabel.Dock = DockStyle.Fill;
         ciiLabel.Location = new Point(3, 49);
         ciiLabel.Name = "ciiLabel";
         ciiLabel.Size = new Size(46, 29);
         ciiLabel.TabIndex = 1;
         ciiLabel.Text = "CII:";
         ciiLabel.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // nrmComboBox
         // 
         nrmComboBox.DisplayMember = "Name";
         nrmComboBox.Dock = DockStyle.Fill;
         nrmComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
         nrmComboBox.FormattingEnabled = true;
         nrmComboBox.Location = new Point(55, 23);
         nrmComboBox.Name = "nrmComboBox";
         nrmComboBox.Size = new Size(308, 21);
         nrmComboBox.TabIndex = 2;
         nrmComboBox.SelectedIndexChanged += OnNonCiiTemplateSelectionChanged;
         // 
         // ciiComboBox
         // 
         ciiComboBox.DisplayMember = "Name";
         ciiComboBox.Dock = DockStyle.Fill;
         ciiComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
         ciiComboBox.FormattingEnabled = true;
         ciiComboBox.Location = new Point(55, 52);
         ciiComboBox.Name = "ciiComboBox";
         ciiComboBox.Size = new Size(308, 21);
         ciiComboBox.TabIndex = 3;
         ciiComboBox.SelectedIndexChanged += OnCiiTemplateSelectionChanged;
         // 
         // multiplePerPageCheckBox
         // 
         tableLayoutPanel3.SetColumnSpan(multiplePerPageCheckBox, 2);
         multiplePerPageCheckBox.Location = new Point(3, 110);
         multiplePerPageCheckBox.Name = "multiplePerPageCheckBox";
         multiplePerPageCheckBox.Size = new Size(360, 26);
         multiplePerPageCheckBox.TabIndex = 4;
         multiplePerPageCheckBox.Text = "Print &Multiple Orders Per Page";
         multiplePerPageCheckBox.UseVisualStyleBackColor = true;
         multiplePerPageCheckBox.CheckedChanged += OnMultiplePerPageCheckedChanged;
         // 
         // c35ComboBox
         // 
         c35ComboBox.DisplayMember = "Name";
         c35ComboBox.Dock = DockStyle.Fill;
         c35ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
         c35ComboBox.FormattingEnabled = true;
         c35ComboBox.Location = new Point(55, 81);
         c35ComboBox.Name = "c35ComboBox";
         c35ComboBox.Size = new Size(308, 21);
         c35ComboBox.TabIndex = 6;
         c35ComboBox.SelectedIndexChanged += c35ComboBox_SelectedIndexChanged;
         // 
         // nrmPrinterComboBox
         // 
         nrmPrinterComboBox.DisplayMember = "Name";
         nrmPrinterComboBox.FormattingEnabled = true;
         nrmPrinterComboBox.Location = new Point(369, 23);
         nrmPrinterComboBox.Name = "nrmPrinterComboBox";
         nrmPrinterComboBox.Size = new Size(316, 21);
         nrmPrinterComboBox.TabIndex = 7;
         nrmPrinterComboBox.SelectedIndexChanged += nonCiiPrinterComboBox_SelectedIndexChanged;
         // 
         // ciiPrinterComboBox
         // 
         ciiPrinterComboBox.DisplayMember = "Name";
         ciiPrinterComboBox.FormattingEnabled = true;
         ciiPrinterComboBox.Location = new Point(369, 52);
         ciiPrinterComboBox.Name = "ciiPrinterComboBox";
         ciiPrinterComboBox.Size = new Size(316, 21);
         ciiPrinterComboBox.TabIndex = 8;
         ciiPrinterComboBox.SelectedIndexChanged += ciiPrinterComboBox_SelectedIndexChanged;
         // 
         // c35PrinterComboBox
         // 
         c35PrinterComboBox.DisplayMember = "Name";
         c35PrinterComboBox.FormattingEnabled = true;
         c35PrinterComboBox.Location = new Point(369, 81);
         c35PrinterComboBox.Name = "c35PrinterComboBox";
         c35PrinterComboBox.Size = new Size(316, 21);
         c35PrinterComboBox.TabIndex = 9;
         c35PrinterComboBox.SelectedIndexChanged += c35PrinterComboBox_SelectedIndexChanged;
         // 
         // nrmPrinterProps
         // 
         nrmPrinterProps.Location = new Point(691, 23);
         nrmPrinterProps.Name = "nrmPrinterProps";
         nrmPrinterProps.Size = new Size(76, 23);
         nrmPrinterProps.TabIndex = 10;
         nrmPrinterProps.Text = "Properties...";
         nrmPrinterProps.UseVisualStyleBackColor = true;
         nrmPrinterProps.Click += nrmPrinterProps_Click;
         // 
         // ciiPrinterProps
         // 
         ciiPrinterProps.Location = new Point(691, 52);
         ciiPrinterProps.Name = "ciiPrinterProps";
         ciiPrinterProps.Size = new Size(75, 23);
         ciiPrinterProps.TabIndex = 11;
         ciiPrinterProps.Text = "Properties...";
         ciiPrinterProps.UseVisualStyleBackColor = true;
         ciiPrinterProps.Click += ciiPrinterProps_Click;
         // 
         // c35PrinterProps
         // 
         c35PrinterProps.Location = new Point(691, 81);
         c35PrinterProps.Name = "c35PrinterProps";
         c35PrinterProps.Size = new Size(75, 23);
         c35PrinterProps.TabIndex = 12;
         c35PrinterProps.Text = "Properties...";
         c35PrinterProps.UseVisualStyleBackColor = true;
         c35PrinterProps.Click += c35PrinterProps_Click;
         // 
         // lblTemplate
         // 
         lblTemplate.Anchor = AnchorStyles.Bottom;
         lblTemplate.AutoSize = true;
         lblTemplate.Location = new Point(183, 7);
         lblTemplate.Name = "lblTemplate";
         lblTemplate.Size = new Size(51, 13);
         lblTemplate.TabIndex = 13;
         lblTemplate.Text = "Template";
         // 
         // lblPrinter
         // 
         lblPrinter.Anchor = AnchorStyles.Bottom;
         lblPrinter.AutoSize = true;
         lblPrinter.Location = new Point(508, 7);
         lblPrinter.Name = "lblPrinter";
         lblPrinter.Size = new Size(37, 13);
         lblPrinter.TabIndex = 14;
         lblPrinter.Text = "Printer";
         // 
         // c35Label
         // 
         c35Label.AutoSize = true;
         c35Label.Location = new Point(3, 78);
         c35Label.Name = "c35Label";
         c35Label.Size = new Size(29, 13);
         c35Label.TabIndex = 5;
         c35Label.Text = "C35:";
         c35Label.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // btnNrmPrinterPreview
         // 
         btnNrmPrinterPreview.Location = new Point(773, 23);
         btnNrmPrinterPreview.Name = "btnNrmPrinterPreview";
         btnNrmPrinterPreview.Size = new Size(69, 20);
         btnNrmPrinterPreview.TabIndex = 15;
         btnNrmPrinterPreview.Text = "Preview";
         btnNrmPrinterPreview.UseVisualStyleBackColor = true;
         btnNrmPrinterPreview.Click += btnNonCiiPrinterPreview_Click;
         // 
         // btnCiiPrinterPreview
         // 
         btnCiiPrinterPreview.Location = new Point(773, 52);
         btnCiiPrinterPreview.Name = "btnCiiPrinterPreview";
         btnCiiPrinterPreview.Size = new Size(69, 23);
         btnCiiPrinterPreview.TabIndex = 16;
         btnCiiPrinterPreview.Text = "Preview";
         btnCiiPrinterPreview.UseVisualStyleBackColor = true;
         btnCiiPrinterPreview.Click += btnCiiPrinterPreview_Click;
         // 
         // btnC35PrinterPreview
         // 
         btnC35PrinterPreview.Location = new Point(773, 81);
         btnC35PrinterPreview.Name = "btnC35PrinterPreview";
         btnC35PrinterPreview.Size = new Size(69, 22);
         btnC35PrinterPreview.TabIndex = 17;
         btnC35PrinterPreview.Text = "Preview";
         btnC35PrinterPreview.UseVisualStyleBackColor = true;
         btnC35PrinterPreview.Click += btnC35PrintPreview_Click;
         // 
         // previewButton
         // 
         previewButton.AutoSize = true;
         previewButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         previewButton.Dock = DockStyle.Fill;
         previewButton.Location = new Point(778, 179);
         previewButton.MinimumSize = new Size(75, 0);
         previewButton.Name = "previewButton";
         previewButton.Size = new Size(75, 23);
         previewButton.TabIndex = 3;
         previewButton.Text = "&Preview";
         previewButton.UseVisualStyleBackColor = true;
         previewButton.Click += OnPreviewClicked;
         // 
         // CustomPrintDialog
         // 
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         AutoSize = true;
         AutoSizeMode = AutoSizeMode.GrowOnly;
         CancelButton = cancelButton;
         ClientSize = new Size(856, 205);
         Controls.Add(tableLayoutPanel1);
         Name = "CustomPrintDialog";
         StartPosition = FormStartPosition.CenterParent;
         Text = "Print";
         tableLayoutPanel1.ResumeLayout(false);
         tableLayoutPanel1.PerformLayout();
         tableLayoutPanel2.ResumeLayout(false);
         tableLayoutPanel2.PerformLayout();
         printFormatGroupBox.ResumeLayout(false);
         printFormatGroupBox.PerformLayout();
         tableLayoutPanel3.ResumeLayout(false);
         tableLayoutPanel3.PerformLayout();
         ResumeLayout(false);
         PerformLayout();
      }
   }
}
