/*
 * Shows the modal print-template editor: a template type list and the list of its templates (a
 * name typed there that the list does not hold is added as a new template and selected), the
 * active-on date, the page size, margins and font, and one grid row per field (printed or not,
 * label, line, column). The presenter fills the controls through the Set methods; while it does,
 * the controls' change events are not passed on, so only the user's edits reach the observer given
 * to SetObserver. Filling or adding to the template list is the exception: it reports the
 * resulting selection, so the presenter always edits the template that the list shows. The prompt
 * and select methods show small modal windows and return the user's answer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvneZo.Validation;

namespace EvneZo.Templates.Swf
{
   /// <summary>
   /// A passive view: user edits go out only as calls on _observer, and the presenter answers
   /// through the ITemplateEditorDialog methods. The grid's row index is the key both sides share,
   /// since the SetField methods take it and every field callback reports it, while each row's Tag
   /// holds the Field whose Id goes with it.
   /// </summary>
   internal class TemplateEditorDialog : Form, ITemplateEditorDialog
   {
      /// <summary>
      /// Two filter entries, with XML first, so both file dialogs open on *.xml files.
      /// </summary>
      private const string FILE_FILTER = "Template files (*.xml)|*.xml|All files (*.*)|*.*";

      /// <summary>
      /// Null until SetObserver, yet SetTemplateEntries and every user event call it, so
      /// SetObserver must come before the lists are filled and before Run.
      /// </summary>
      private ITemplateEditorDialogObserver _observer;
      /// <summary>
      /// True while the presenter sets the controls' values.
      /// </summary>
      private bool _filling;

      private TableLayoutPanel tableLayoutPanel1;
      private GroupBox templateGroupBox;
      private TableLayoutPanel tableLayoutPanel2;
      private Label typeLabel;
      private ComboBox typeComboBox;
      private Label entryLabel;
      private ComboBox entryComboBox;
      private CheckBox activeOnCheckBox;
      private DateTimePicker activeOnPicker;
      private Button markInactiveButton;
      private GroupBox pageGroupBox;
      private TableLayoutPanel tableLayoutPanel3;
      private Label widthLabel;
      private NumericUpDown widthUpDown;
      private Label heightLabel;
      private NumericUpDown heightUpDown;
      private Label fontLabel;
      private ComboBox fontComboBox;
      private Label fontSizeLabel;
      private NumericUpDown fontSizeUpDown;
      private Label topLabel;
      private NumericUpDown topUpDown;
      private Label leftLabel;
      private NumericUpDown leftUpDown;
      private Label bottomLabel;
      private NumericUpDown bottomUpDown;
      private Label rightLabel;
      private NumericUpDown rightUpDown;
      private GroupBox fieldsGroupBox;
      private TableLayoutPanel tableLayoutPanel4;
      private DataGridView fieldsGrid;
      private DataGridViewCheckBoxColumn enabledColumn;
      private DataGridViewTextBoxColumn fieldColumn;
      private DataGridViewTextBoxColumn labelColumn;
      private DataGridViewTextBoxColumn lineColumn;
      private DataGridViewTextBoxColumn columnColumn;
      private Button addFreeTextButton;
      private TableLayoutPanel tableLayoutPanel5;
      private Button importButton;
      private Button exportButton;
      private Button previewButton;
      private Button okButton;
      private Button cancelButton;

      /// <summary>
      /// Blocks until the dialog closes; OK closes it only through the presenter's Close.
      /// </summary>
      public void Run()
      {
         // The return value is dropped, so the presenter learns of OK and Cancel only through its
         // observer calls; Cancel ends the loop by itself through cancelButton's DialogResult.
         ShowDialog();
      }

      void ITemplateEditorDialog.Close()
      {
         // Form.Close ends the modal loop that Run started, so Run returns to its caller.
         Close();
      }

      public void SetObserver(ITemplateEditorDialogObserver observer)
      {
         _observer = observer;
      }

      public void SetTemplateTypes(IEnumerable<TemplateType> templates)
      {
         // Clearing and refilling would raise SelectedIndexChanged; under Filling the type list
         // ends with no selection and the observer hears nothing until the user picks a type.
         Filling(() =>
         {
            typeComboBox.Items.Clear();
            typeComboBox.Items.AddRange(templates.Cast<object>().ToArray());
         });
      }

      /// <summary>
      /// The new list has nothing selected, which is reported as an unselection.
      /// </summary>
      public void SetTemplateEntries(IEnumerable<TemplateEntry> entries)
      {
         Filling(() =>
         {
            entryComboBox.Items.Clear();
            entryComboBox.Items.AddRange(entries.Cast<object>().ToArray());
            // The template list is editable, so its Text is cleared as well; otherwise leaving the
            // box would hand a stale name to OnEntryNameEntered, which would list it as a new
            // template.
            entryComboBox.SelectedIndex = -1;
            entryComboBox.Text = "";
         });
         // Outside Filling on purpose: the events suppressed above are replaced by this one call,
         // so the presenter drops its current template.
         _observer.TemplateEntryUnselected();
      }

      public void AddAndSelectTemplateEntry(TemplateEntry entry)
      {
         // Only the Add is suppressed; setting SelectedItem raises SelectedIndexChanged, so
         // OnEntrySelectionChanged reports TemplateEntrySelected for the new entry.
         Filling(() => entryComboBox.Items.Add(entry));
         entryComboBox.SelectedItem = entry;
      }

      /// <summary>
      /// One row per field, not printed and empty until the presenter sets the row's values; the
      /// row's position is the index of the SetField calls.
      /// </summary>
      public void SetFields(IEnumerable<Field> items)
      {
         Filling(() =>
         {
            // Under Filling, the default cell values that AddFieldRow writes reach no observer.
            fieldsGrid.Rows.Clear();
            foreach (var field in items)
               AddFieldRow(field);
         });
      }

      public void AppendField(Field field)
      {
         // The new row goes last, so its index is the row count before this call.
         Filling(() => AddFieldRow(field));
      }

      public void FocusField(int index)
      {
         // Puts the caret in the row's Label cell; an index outside the grid makes the rows
         // indexer throw.
         fieldsGrid.CurrentCell = fieldsGrid.Rows[index].Cells[labelColumn.Index];
         fieldsGrid.Focus();
      }

      public void SetTemplateEntriesSensitivity(bool sensitive)
      {
         // The sensitivity methods change only Enabled, which raises no value events, so they need
         // no Filling.
         entryComboBox.Enabled = sensitive;
      }

      public void SetImportActionSensitivity(bool sensitive)
      {
         importButton.Enabled = sensitive;
      }

      public void SetActiveOnSensitivity(bool sensitive)
      {
         activeOnCheckBox.Enabled = sensitive;
         activeOnPicker.Enabled = sensitive;
      }

      /// <summary>
      /// The page, font and field areas, Export and Preview work on the template being edited.
      /// </summary>
      public void SetTemplateSensitivity(bool sensitive)
      {
         // Disabling a group box disables every control inside it.
         pageGroupBox.Enabled = sensitive;
         fieldsGroupBox.Enabled = sensitive;
         exportButton.Enabled = sensitive;
         previewButton.Enabled = sensitive;
      }

      public void SetMarkInactiveSensitivity(bool sensitive)
      {
         markInactiveButton.Enabled = sensitive;
      }

      /// <summary>
      /// No date shows as an unchecked Active on box, with today ready to check.
      /// </summary>
      public void SetActiveOn(DateTime? activeOn)
      {
         Filling(() =>
         {
            // Both assignments raise OnActiveOnChanged, so both stay under Filling; for null the
            // picker shows today and the box stays unchecked, and the observer gets null until the
            // user checks it.
            activeOnPicker.Value = activeOn ?? DateTime.Today;
            activeOnCheckBox.Checked = activeOn != null;
         });
      }

      /// <summary>
      /// A font that is not installed here is listed all the same, so the template keeps it.
      /// </summary>
      public void SetFont(string font, float emSize)
      {
         Filling(() =>
         {
            // The font list is a DropDownList, which can select only an item it holds, so a
            // missing name is added first; Sorted puts it among the installed names.
            if (!string.IsNullOrEmpty(font) && !fontComboBox.Items.Contains(font))
               fontComboBox.Items.Add(font);
            fontComboBox.SelectedItem = font;
            // A size of zero or less keeps the current value; a size above 72 lies outside
            // fontSizeUpDown's range, and NumericUpDown throws for it.
            if (emSize > 0)
               fontSizeUpDown.Value = (decimal)emSize;
         });
      }

      public void SetPageSize(float pageWidth, float pageHeight)
      {
         Filling(() =>
         {
            // The Inches controls take 0 to 99, so a value outside that range throws; 8.5 shows as
            // 8.50.
            widthUpDown.Value = (decimal)pageWidth;
            heightUpDown.Value = (decimal)pageHeight;
         });
      }

      public void SetMarginSize(float topMargin, float leftMargin, float bottomMargin, float rightMargin)
      {
         Filling(() =>
         {
            topUpDown.Value = (decimal)topMargin;
            leftUpDown.Value = (decimal)leftMargin;
            bottomUpDown.Value = (decimal)bottomMargin;
            rightUpDown.Value = (decimal)rightMargin;
         });
      }

      public void SetFieldEnabled(int index, bool enabled)
      {
         // Each grid setter writes one cell under Filling, so CellValueChanged does not echo the
         // presenter's own value back to it.
         Filling(() => fieldsGrid.Rows[index].Cells[enabledColumn.Index].Value = enabled);
      }

      public void SetFieldLabel(int index, string label, string fieldId)
      {
         Filling(() => fieldsGrid.Rows[index].Cells[labelColumn.Index].Value = label);
      }

      public void SetFieldLine(int index, int line)
      {
         // lineColumn and columnColumn have ValueType int, so the cell keeps the number as given.
         Filling(() => fieldsGrid.Rows[index].Cells[lineColumn.Index].Value = line);
      }

      public void SetFieldColumn(int index, int column)
      {
         Filling(() => fieldsGrid.Rows[index].Cells[columnColumn.Index].Value = column);
      }

      public void ShowActiveOnRequiredErrorMessage()
      {
         // Each message box is owned by this form, so it stays in front of the editor and blocks
         // it until closed.
         MessageBox.Show(this, "A new template needs an active-on date.", "Active On Required");
      }

      public void ShowReprintRequiredErrorMessage()
      {
         MessageBox.Show(this, "A CII or C35 prescription template must print the REPRINT field.", "Reprint Required");
      }

      public bool VerifyMarkInactive(TemplateEntry entry)
      {
         // Only Yes confirms; No or closing the box gives false.
         return MessageBox.Show(this, "Mark the template " + entry.Name + " inactive? It will no longer be listed or printed.",
                                "Mark Inactive", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
      }

      public string PromptForFreeTextFieldLabel()
      {
         // No validator and a visible Cancel: the result is null when cancelled and otherwise
         // non-empty trimmed text, since OK stays off for blank input.
         return Prompt("Add Free Text", "&Text to print:", "", null, true);
      }

      /// <summary>
      /// The imported template needs a name, so this prompt has no Cancel: it returns the first
      /// name that the callback accepts, and shows the callback's message for each other one.
      /// </summary>
      public string PromptForImportedTemplateName(string suggestedName, Func<string, ValidationResult> validationCb)
      {
         // The callback sees the trimmed text, the same text that is returned.
         return Prompt("Import Template", "&Name of the imported template:", suggestedName, validationCb, false);
      }

      public string SelectExportFile()
      {
         // The suggested file name is the template name as shown in the list; null means the user
         // cancelled.
         using (var fileDialog = new SaveFileDialog { Filter = FILE_FILTER, DefaultExt = "xml", FileName = entryComboBox.Text })
            return fileDialog.ShowDialog(this) == DialogResult.OK ? fileDialog.FileName : null;
      }

      public string SelectImportFile()
      {
         using (var fileDialog = new OpenFileDialog { Filter = FILE_FILTER })
            return fileDialog.ShowDialog(this) == DialogResult.OK ? fileDialog.FileName : null;
      }

      public TemplateEditorDialog()
      {
         // FontFamily.Families lists the installed families; Distinct drops repeated names, and
         // storing plain strings lets SetFont's Contains and the string cast in OnFontChanged
         // match.
         InitializeComponent();
         fontComboBox.Items.AddRange(FontFamily.Families.Select(f => (object)f.Name).Distinct().ToArray());
      }

      private void Filling(Action action)
      {
         // The earlier value is saved and put back in finally, so a Filling nested in another does
         // not end the outer suppression early, and an exception thrown by the action still
         // restores it.
         var filling = _filling;
         _filling = true;
         try
         {
            action();
         }
         finally
         {
            _filling = filling;
         }
      }

      private void AddFieldRow(Field field)
      {
         // The values follow the column order: Print unchecked, Field shows the description, Label
         // empty, Line and Column 0.
         var index = fieldsGrid.Rows.Add(false, field.Description, "", 0, 0);
         // OnFieldValueChanged reads the Field back from this Tag to report its Id.
         fieldsGrid.Rows[index].Tag = field;
      }

      /// <summary>
      /// A small modal window asking for one line of text; OK stays off while the text is empty.
      /// Gives the trimmed text, or null when cancelled.
      /// </summary>
      private string Prompt(string title, string question, string answer, Func<string, ValidationResult> validate, bool cancellable)
      {
         using (var form = new Form())
         {
            // Row 0 holds the question and row 1 the text box across all three columns; in row 2
            // column 0 takes the spare width, so OK and Cancel sit at the right.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 3 };
            var textBox = new TextBox { Dock = DockStyle.Fill, Text = answer };
            // Trim is called on answer here, so answer must not be null; for import it is the
            // suggested name.
            var ok = new Button { Text = "&OK", MinimumSize = new Size(75, 0), Enabled = answer.Trim().Length > 0 };
            // When the prompt is not cancellable, Cancel is hidden and, with ControlBox off, the
            // window has no close box either.
            var cancel = new Button { Text = "&Cancel", MinimumSize = new Size(75, 0), DialogResult = DialogResult.Cancel, Visible = cancellable };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.ColumnStyles.Add(new ColumnStyle());
            table.ColumnStyles.Add(new ColumnStyle());
            table.Controls.Add(new Label { Text = question, AutoSize = true, UseMnemonic = true }, 0, 0);
            table.Controls.Add(textBox, 0, 1);
            table.Controls.Add(ok, 1, 2);
            table.Controls.Add(cancel, 2, 2);
            table.SetColumnSpan(textBox, 3);
            // Checked again on every change; text of only spaces counts as empty.
            textBox.TextChanged += (sender, e) => ok.Enabled = textBox.Text.Trim().Length > 0;
            ok.Click += (sender, e) =>
            {
               // A failing result keeps the window open: its message is shown, the text is
               // selected for retyping, and DialogResult stays unset.
               var result = validate == null ? ValidationResult.Success : validate(textBox.Text.Trim());
               if (!result)
               {
                  MessageBox.Show(form, result.Message, title);
                  textBox.Focus();
                  textBox.SelectAll();
                  return;
               }
               // ok has no DialogResult of its own, so the window closes only here, after
               // validation passes.
               form.DialogResult = DialogResult.OK;
            };
            form.Controls.Add(table);
            // Enter clicks OK and so goes through the same validation.
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.ControlBox = cancellable;
            form.ClientSize = new Size(360, 90);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.Text = title;
            // Trimmed again so that the caller gets exactly the text that was validated.
            return form.ShowDialog(this) == DialogResult.OK ? textBox.Text.Trim() : null;
         }
      }

      private void OnTypeSelectionChanged(object sender, EventArgs e)
      {
         if (_filling)
            return;
         // The index drops to -1 when no type is chosen, and that is reported as an unselection.
         if (typeComboBox.SelectedItem == null)
         {
            _observer.TemplateTypeUnselected();
            return;
         }
         _observer.TemplateTypeSelected((TemplateType)typeComboBox.SelectedItem);
      }

      private void OnEntrySelectionChanged(object sender, EventArgs e)
      {
         if (_filling)
            return;
         if (entryComboBox.SelectedItem == null)
         {
            _observer.TemplateEntryUnselected();
            return;
         }
         // The cast holds because the template list is filled only with TemplateEntry objects.
         _observer.TemplateEntrySelected((TemplateEntry)entryComboBox.SelectedItem);
      }

      private void OnEntryKeyDown(object sender, KeyEventArgs e)
      {
         if (e.KeyCode != System.Windows.Forms.Keys.Enter)
            return;
         // The Enter key goes no further than this handler, which treats it like leaving the box.
         e.SuppressKeyPress = true;
         OnEntryNameEntered(sender, e);
      }

      /// <summary>
      /// A typed name selects the listed template of that name, ignoring case, or else becomes a
      /// new template of the selected type.
      /// </summary>
      private void OnEntryNameEntered(object sender, EventArgs e)
      {
         var name = entryComboBox.Text.Trim();
         var type = typeComboBox.SelectedItem as TemplateType;
         var selected = entryComboBox.SelectedItem as TemplateEntry;
         // This handler has no Filling guard, since only the user's Leave or Enter reach it; an
         // exact match with the selected template's name needs nothing done.
         if (name.Length == 0 || type == null || selected != null && selected.Name == name)
            return;
         // Case-insensitive, so with "Label A" listed, typing "label a" reselects it and does not
         // add a new template; with duplicate names the first one listed wins.
         var listed = entryComboBox.Items.Cast<TemplateEntry>()
            .FirstOrDefault(t => t.Name != null && t.Name.ToUpperInvariant() == name.ToUpperInvariant());
         if (listed != null)
            entryComboBox.SelectedItem = listed;
         else
            AddAndSelectTemplateEntry(TemplateEntry.CreateNew(type.Target, name));
      }

      /// <summary>
      /// The date counts only while the Active on box is checked.
      /// </summary>
      private void OnActiveOnChanged(object sender, EventArgs e)
      {
         if (_filling)
            return;
         // The check box and the picker both route here; toggling either reports the pair, so an
         // unchecked box reports null whatever date the picker shows.
         _observer.ActiveOnChanged(activeOnCheckBox.Checked ? activeOnPicker.Value : (DateTime?)null);
      }

      private void OnFontChanged(object sender, EventArgs e)
      {
         if (_filling || fontComboBox.SelectedItem == null)
            return;
         // The font list and the size box both route here and report the name and size together;
         // while no font is selected, size changes are not reported.
         _observer.FontChanged((string)fontComboBox.SelectedItem, (float)fontSizeUpDown.Value);
      }

      private void OnPageSizeChanged(object sender, EventArgs e)
      {
         if (_filling)
            return;
         // Only widthUpDown and heightUpDown are wired to this handler, so any sender other than
         // width is the height.
         if (sender == widthUpDown)
            _observer.PageWidthChanged((float)widthUpDown.Value);
         else
            _observer.PageHeightChanged((float)heightUpDown.Value);
      }

      private void OnMarginChanged(object sender, EventArgs e)
      {
         if (_filling)
            return;
         // Each margin control is wired here, and the sender picks which of the four margins is
         // reported.
         if (sender == topUpDown)
            _observer.TopMarginChanged((float)topUpDown.Value);
         else if (sender == leftUpDown)
            _observer.LeftMarginChanged((float)leftUpDown.Value);
         else if (sender == bottomUpDown)
            _observer.BottomMarginChanged((float)bottomUpDown.Value);
         else
            _observer.RightMarginChanged((float)rightUpDown.Value);
      }

      /// <summary>
      /// A check box's change is committed at once, so it is reported without leaving the cell.
      /// </summary>
      private void OnFieldsCurrentCellDirtyStateChanged(object sender, EventArgs e)
      {
         // Without this commit the grid would hold a check box edit until the cell lost focus;
         // committing now raises CellValueChanged at once, while text cells still commit on
         // leaving.
         if (fieldsGrid.IsCurrentCellDirty && fieldsGrid.CurrentCell.ColumnIndex == enabledColumn.Index)
            fieldsGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
      }

      private void OnFieldValueChanged(object sender, DataGridViewCellEventArgs e)
      {
         // RowIndex -1 is the header row, which has no Field in its Tag.
         if (_filling || e.RowIndex < 0)
            return;
         var row = fieldsGrid.Rows[e.RowIndex];
         var fieldId = ((Field)row.Tag).Id;
         var value = row.Cells[e.ColumnIndex].Value;
         if (e.ColumnIndex == enabledColumn.Index)
         {
            // true.Equals is false for null as well as for false, so an empty check cell reports
            // FieldDisabled.
            if (true.Equals(value))
               _observer.FieldEnabled(e.RowIndex, fieldId);
            else
               _observer.FieldDisabled(e.RowIndex, fieldId);
         }
         else if (e.ColumnIndex == labelColumn.Index)
            _observer.FieldLabelChanged(e.RowIndex, (string)value ?? "", fieldId);
         else if (e.ColumnIndex == lineColumn.Index)
            _observer.FieldLineChanged(e.RowIndex, Convert.ToInt32(value ?? 0), fieldId);
         else if (e.ColumnIndex == columnColumn.Index)
            _observer.FieldColumnChanged(e.RowIndex, Convert.ToInt32(value ?? 0), fieldId);
      }

      /// <summary>
      /// A line or column that is not a number is undone.
      /// </summary>
      private void OnFieldDataError(object sender, DataGridViewDataErrorEventArgs e)
      {
         // CancelEdit puts back the cell's earlier value, and e.Cancel false lets the edit end;
         // handling DataError also keeps the grid from showing its own error dialog.
         fieldsGrid.CancelEdit();
         e.Cancel = false;
      }

      private void OnAddFreeTextClicked(object sender, EventArgs e)
      {
         _observer.AddFreeTextActivated();
      }

      private void OnMarkInactiveClicked(object sender, EventArgs e)
      {
         _observer.MarkInactiveActivated();
      }

      private void OnImportClicked(object sender, EventArgs e)
      {
         _observer.ImportActivated();
      }

      private void OnExportClicked(object sender, EventArgs e)
      {
         _observer.ExportActivated();
      }

      private void OnPreviewClicked(object sender, EventArgs e)
      {
         _observer.PreviewActivated();
      }

      private void OnOkClicked(object sender, EventArgs e)
      {
         // okButton has no DialogResult, so the dialog stays open unless the presenter calls
         // Close.
         _observer.OkActivated();
      }

      /// <summary>
      /// cancelButton is the form's CancelButton, so Esc also ends the modal loop after this call.
      /// </summary>
      private void OnCancelClicked(object sender, EventArgs e)
      {
         _observer.CancelActivated();
      }

      private static NumericUpDown Inches(string name, int tabIndex)
      {
         // Two decimals, steps of a quarter inch (1.00 steps up to 1.25), and the default Minimum
         // of 0 with a Maximum of 99.
         return new NumericUpDown
                {
                   DecimalPlaces = 2,
                   Increment = 0.25M,
                   Maximum = 99,
                   Name = name,
                   Size = new Size(60, 20),
                   TabIndex = tabIndex
                };
      }

      private static Label Caption(string text)
      {
         // Anchored only to the left, the label is centred vertically in its table row, next to
         // its control.
         return new Label { Anchor = AnchorStyles.Left, AutoSize = true, Text = text };
      }

      /// <summary>
      /// The outer table holds the template group (type, template, active-on date, Mark Inactive),
      /// the page group (size, font, margins in inches), the fields group (the grid and Add Free
      /// Text) and the button row: Import, Export and Preview on the left, OK and Cancel on the
      /// right. The type list is a DropDownList; the template list takes typed names.
      /// </summary>
      private void InitializeComponent()
      {
         tableLayoutPanel1 = new TableLayoutPanel();
         templateGroupBox = new GroupBox();
         tableLayoutPanel2 = new TableLayoutPanel();
         typeLabel = Caption("&Type:");
         typeComboBox = new ComboBox();
         entryLabel = Caption("T&emplate:");
         entryComboBox = new ComboBox();
         activeOnCheckBox = new CheckBox();
         activeOnPicker = new DateTimePicker();
         markInactiveButton = new Button();
         pageGroupBox = new GroupBox();
         tableLayoutPanel3 = new TableLayoutPanel();
         widthLabel = Caption("&Width:");
         widthUpDown = Inches("widthUpDown", 1);
         heightLabel = Caption("&Height:");
         heightUpDown = Inches("heightUpDown", 3);
         fontLabel = Caption("&Font:");
         fontComboBox = new ComboBox();
         fontSizeLabel = Caption("&Size:");
         fontSizeUpDown = new NumericUpDown();
         topLabel = Caption("To&p:");
         topUpDown = Inches("topUpDown", 9);
         leftLabel = Caption("&Left:");
         leftUpDown = Inches("leftUpDown", 11);
         bottomLabel = Caption("&Bottom:");
         bottomUpDown = Inches("bottomUpDown", 13);
         rightLabel = Caption("&Right:");
         rightUpDown = Inches("rightUpDown", 15);
         fieldsGroupBox = new GroupBox();
         tableLayoutPanel4 = new TableLayoutPanel();
         fieldsGrid = new DataGridView();
         enabledColumn = new DataGridViewCheckBoxColumn();
         fieldColumn = new DataGridViewTextBoxColumn();
         labelColumn = new DataGridViewTextBoxColumn();
         lineColumn = new DataGridViewTextBoxColumn();
         columnColumn = new DataGridViewTextBoxColumn();
         addFreeTextButton = new Button();
         tableLayoutPanel5 = new TableLayoutPanel();
         importButton = new Button();
         exportButton = new Button();
         previewButton = new Button();
         okButton = new Button();
         cancelButton = new Button();
         tableLayoutPanel1.SuspendLayout();
         templateGroupBox.SuspendLayout();
         tableLayoutPanel2.SuspendLayout();
         pageGroupBox.SuspendLayout();
         tableLayoutPanel3.SuspendLayout();
         fieldsGroupBox.SuspendLayout();
         tableLayoutPanel4.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)fieldsGrid).BeginInit();
         tableLayoutPanel5.SuspendLayout();
         SuspendLayout();
         // 
         // tableLayoutPanel1
         // 
         tableLayoutPanel1.ColumnCount = 1;
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         tableLayoutPanel1.Controls.Add(templateGroupBox, 0, 0);
         tableLayoutPanel1.Controls.Add(pageGroupBox, 0, 1);
         tableLayoutPanel1.Controls.Add(fieldsGroupBox, 0, 2);
         tableLayoutPanel1.Controls.Add(tableLayoutPanel5, 0, 3);
         tableLayoutPanel1.Dock = DockStyle.Fill;
         tableLayoutPanel1.Name = "tableLayoutPanel1";
         tableLayoutPanel1.RowCount = 4;
         tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 86F));
         tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 86F));
         tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
         tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
         tableLayoutPanel1.TabIndex = 0;
         // 
         // templateGroupBox
         // 
         templateGroupBox.Controls.Add(tableLayoutPanel2);
         templateGroupBox.Dock = DockStyle.Fill;
         templateGroupBox.Name = "templateGroupBox";
         templateGroupBox.TabIndex = 0;
         templateGroupBox.TabStop = false;
         templateGroupBox.Text = "Template";
         // 
         // tableLayoutPanel2
         // 
         tableLayoutPanel2.ColumnCount = 5;
         tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
         tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
         tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel2.Controls.Add(typeLabel, 0, 0);
         tableLayoutPanel2.Controls.Add(typeComboBox, 1, 0);
         tableLayoutPanel2.Controls.Add(entryLabel, 2, 0);
         tableLayoutPanel2.Controls.Add(entryComboBox, 3, 0);
         tableLayoutPanel2.Controls.Add(activeOnCheckBox, 0, 1);
         tableLayoutPanel2.Controls.Add(activeOnPicker, 1, 1);
         tableLayoutPanel2.Controls.Add(markInactiveButton, 4, 0);
         tableLayoutPanel2.Dock = DockStyle.Fill;
         tableLayoutPanel2.Name = "tableLayoutPanel2";
         tableLayoutPanel2.RowCount = 2;
         tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
         tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
         tableLayoutPanel2.TabIndex = 0;
         // 
         // typeComboBox
         // 
         typeComboBox.DisplayMember = "Name";
         typeComboBox.Dock = DockStyle.Fill;
         typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
         typeComboBox.Name = "typeComboBox";
         typeComboBox.TabIndex = 1;
         typeComboBox.SelectedIndexChanged += OnTypeSelectionChanged;
         // 
         // entryComboBox
         // 
         entryComboBox.DisplayMember = "Name";
         entryComboBox.Dock = DockStyle.Fill;
         entryComboBox.Name = "entryComboBox";
         entryComboBox.TabIndex = 3;
         entryComboBox.SelectedIndexChanged += OnEntrySelectionChanged;
         entryComboBox.KeyDown += OnEntryKeyDown;
         entryComboBox.Leave += OnEntryNameEntered;
         // 
         // activeOnCheckBox
         // 
         activeOnCheckBox.AutoSize = true;
         activeOnCheckBox.Anchor = AnchorStyles.Left;
         activeOnCheckBox.Name = "activeOnCheckBox";
         activeOnCheckBox.TabIndex = 4;
         activeOnCheckBox.Text = "&Active on:";
         activeOnCheckBox.UseVisualStyleBackColor = true;
         activeOnCheckBox.CheckedChanged += OnActiveOnChanged;
         // 
         // activeOnPicker
         // 
         activeOnPicker.Anchor = AnchorStyles.Left;
         activeOnPicker.Format = DateTimePickerFormat.Short;
         activeOnPicker.Name = "activeOnPicker";
         activeOnPicker.MinimumSize = new Size(130, 20);
         activeOnPicker.Size = new Size(130, 20);
         activeOnPicker.TabIndex = 5;
         activeOnPicker.ValueChanged += OnActiveOnChanged;
         // 
         // markInactiveButton
         // 
         markInactiveButton.AutoSize = true;
         markInactiveButton.Name = "markInactiveButton";
         markInactiveButton.TabIndex = 6;
         markInactiveButton.Text = "Mark &Inactive";
         markInactiveButton.UseVisualStyleBackColor = true;
         markInactiveButton.Click += OnMarkInactiveClicked;
         // 
         // pageGroupBox
         // 
         pageGroupBox.Controls.Add(tableLayoutPanel3);
         pageGroupBox.Dock = DockStyle.Fill;
         pageGroupBox.Name = "pageGroupBox";
         pageGroupBox.TabIndex = 1;
         pageGroupBox.TabStop = false;
         pageGroupBox.Text = "Page (inches)";
         // 
         // tableLayoutPanel3
         // 
         tableLayoutPanel3.ColumnCount = 8;
         for (var i = 0; i < 8; i++)
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel3.Controls.Add(widthLabel, 0, 0);
         tableLayoutPanel3.Controls.Add(widthUpDown, 1, 0);
         tableLayoutPanel3.Controls.Add(heightLabel, 2, 0);
         tableLayoutPanel3.Controls.Add(heightUpDown, 3, 0);
         tableLayoutPanel3.Controls.Add(fontLabel, 4, 0);
         tableLayoutPanel3.Controls.Add(fontComboBox, 5, 0);
         tableLayoutPanel3.Controls.Add(fontSizeLabel, 6, 0);
         tableLayoutPanel3.Controls.Add(fontSizeUpDown, 7, 0);
         tableLayoutPanel3.Controls.Add(topLabel, 0, 1);
         tableLayoutPanel3.Controls.Add(topUpDown, 1, 1);
         tableLayoutPanel3.Controls.Add(leftLabel, 2, 1);
         tableLayoutPanel3.Controls.Add(leftUpDown, 3, 1);
         tableLayoutPanel3.Controls.Add(bottomLabel, 4, 1);
         tableLayoutPanel3.Controls.Add(bottomUpDown, 5, 1);
         tableLayoutPanel3.Controls.Add(rightLabel, 6, 1);
         tableLayoutPanel3.Controls.Add(rightUpDown, 7, 1);
         tableLayoutPanel3.Dock = DockStyle.Fill;
         tableLayoutPanel3.Name = "tableLayoutPanel3";
         tableLayoutPanel3.RowCount = 2;
         tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
         tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
         tableLayoutPanel3.TabIndex = 0;
         widthUpDown.ValueChanged += OnPageSizeChanged;
         heightUpDown.ValueChanged += OnPageSizeChanged;
         topUpDown.ValueChanged += OnMarginChanged;
         leftUpDown.ValueChanged += OnMarginChanged;
         bottomUpDown.ValueChanged += OnMarginChanged;
         rightUpDown.ValueChanged += OnMarginChanged;
         // 
         // fontComboBox
         // 
         fontComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
         fontComboBox.Name = "fontComboBox";
         fontComboBox.Size = new Size(180, 21);
         fontComboBox.Sorted = true;
         fontComboBox.TabIndex = 5;
         fontComboBox.SelectedIndexChanged += OnFontChanged;
         // 
         // fontSizeUpDown
         // 
         fontSizeUpDown.DecimalPlaces = 1;
         fontSizeUpDown.Maximum = 72;
         fontSizeUpDown.Minimum = 1;
         fontSizeUpDown.Name = "fontSizeUpDown";
         fontSizeUpDown.Size = new Size(60, 20);
         fontSizeUpDown.TabIndex = 7;
         fontSizeUpDown.Value = 10;
         fontSizeUpDown.ValueChanged += OnFontChanged;
         // 
         // fieldsGroupBox
         // 
         fieldsGroupBox.Controls.Add(tableLayoutPanel4);
         fieldsGroupBox.Dock = DockStyle.Fill;
         fieldsGroupBox.Name = "fieldsGroupBox";
         fieldsGroupBox.TabIndex = 2;
         fieldsGroupBox.TabStop = false;
         fieldsGroupBox.Text = "Fields (line and column count from 1)";
         // 
         // tableLayoutPanel4
         // 
         tableLayoutPanel4.ColumnCount = 1;
         tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         tableLayoutPanel4.Controls.Add(fieldsGrid, 0, 0);
         tableLayoutPanel4.Controls.Add(addFreeTextButton, 0, 1);
         tableLayoutPanel4.Dock = DockStyle.Fill;
         tableLayoutPanel4.Name = "tableLayoutPanel4";
         tableLayoutPanel4.RowCount = 2;
         tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
         tableLayoutPanel4.RowStyles.Add(new RowStyle());
         tableLayoutPanel4.TabIndex = 0;
         // 
         // fieldsGrid
         // 
         fieldsGrid.AllowUserToAddRows = false;
         fieldsGrid.AllowUserToDeleteRows = false;
         fieldsGrid.Columns.AddRange(new DataGridViewColumn[] { enabledColumn, fieldColumn, labelColumn, lineColumn, columnColumn });
         fieldsGrid.Dock = DockStyle.Fill;
         fieldsGrid.Name = "fieldsGrid";
         fieldsGrid.RowHeadersVisible = false;
         fieldsGrid.TabIndex = 0;
         fieldsGrid.CurrentCellDirtyStateChanged += OnFieldsCurrentCellDirtyStateChanged;
         fieldsGrid.CellValueChanged += OnFieldValueChanged;
         fieldsGrid.DataError += OnFieldDataError;
         // 
         // enabledColumn
         // 
         enabledColumn.HeaderText = "Print";
         enabledColumn.Name = "enabledColumn";
         enabledColumn.Width = 45;
         // 
         // fieldColumn
         // 
         fieldColumn.HeaderText = "Field";
         fieldColumn.Name = "fieldColumn";
         fieldColumn.ReadOnly = true;
         fieldColumn.Width = 180;
         // 
         // labelColumn
         // 
         labelColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         labelColumn.HeaderText = "Label";
         labelColumn.Name = "labelColumn";
         // 
         // lineColumn
         // 
         lineColumn.HeaderText = "Line";
         lineColumn.Name = "lineColumn";
         lineColumn.ValueType = typeof(int);
         lineColumn.Width = 60;
         // 
         // columnColumn
         // 
         columnColumn.HeaderText = "Column";
         columnColumn.Name = "columnColumn";
         columnColumn.ValueType = typeof(int);
         columnColumn.Width = 60;
         // 
         // addFreeTextButton
         // 
         addFreeTextButton.AutoSize = true;
         addFreeTextButton.Name = "addFreeTextButton";
         addFreeTextButton.TabIndex = 1;
         addFreeTextButton.Text = "Add Free Te&xt...";
         addFreeTextButton.UseVisualStyleBackColor = true;
         addFreeTextButton.Click += OnAddFreeTextClicked;
         // 
         // tableLayoutPanel5
         // 
         tableLayoutPanel5.ColumnCount = 6;
         tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel5.Controls.Add(importButton, 0, 0);
         tableLayoutPanel5.Controls.Add(exportButton, 1, 0);
         tableLayoutPanel5.Controls.Add(previewButton, 2, 0);
         tableLayoutPanel5.Controls.Add(okButton, 4, 0);
         tableLayoutPanel5.Controls.Add(cancelButton, 5, 0);
         tableLayoutPanel5.Dock = DockStyle.Fill;
         tableLayoutPanel5.Name = "tableLayoutPanel5";
         tableLayoutPanel5.RowCount = 1;
         tableLayoutPanel5.RowStyles.Add(new RowStyle());
         tableLayoutPanel5.TabIndex = 3;
         // 
         // importButton
         // 
         importButton.MinimumSize = new Size(75, 0);
         importButton.Name = "importButton";
         importButton.Size = new Size(75, 23);
         importButton.TabIndex = 0;
         importButton.Text = "I&mport...";
         importButton.UseVisualStyleBackColor = true;
         importButton.Click += OnImportClicked;
         // 
         // exportButton
         // 
         exportButton.MinimumSize = new Size(75, 0);
         exportButton.Name = "exportButton";
         exportButton.Size = new Size(75, 23);
         exportButton.TabIndex = 1;
         exportButton.Text = "E&xport...";
         exportButton.UseVisualStyleBackColor = true;
         exportButton.Click += OnExportClicked;
         // 
         // previewButton
         // 
         previewButton.MinimumSize = new Size(75, 0);
         previewButton.Name = "previewButton";
         previewButton.Size = new Size(75, 23);
         previewButton.TabIndex = 2;
         previewButton.Text = "Pre&view";
         previewButton.UseVisualStyleBackColor = true;
         previewButton.Click += OnPreviewClicked;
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
         // TemplateEditorDialog
         // 
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         CancelButton = cancelButton;
         ClientSize = new Size(720, 600);
         Controls.Add(tableLayoutPanel1);
         MinimumSize = new Size(600, 450);
         Name = "TemplateEditorDialog";
         StartPosition = FormStartPosition.CenterParent;
         Text = "Print Templates";
         tableLayoutPanel1.ResumeLayout(false);
         tableLayoutPanel1.PerformLayout();
         templateGroupBox.ResumeLayout(false);
         templateGroupBox.PerformLayout();
         tableLayoutPanel2.ResumeLayout(false);
         tableLayoutPanel2.PerformLayout();
         pageGroupBox.ResumeLayout(false);
         pageGroupBox.PerformLayout();
         tableLayoutPanel3.ResumeLayout(false);
         tableLayoutPanel3.PerformLayout();
         fieldsGroupBox.ResumeLayout(false);
         tableLayoutPanel4.ResumeLayout(false);
         tableLayoutPanel4.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)fieldsGrid).EndInit();
         tableLayoutPanel5.ResumeLayout(false);
         ResumeLayout(false);
      }
   }
}
