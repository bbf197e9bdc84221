/*
 * Shows the modal printer preferences dialog: a print-prompt section (level list and a three-state
 * prompt check box: yes, no, unset) and a default order printer section (level list, the level's
 * target, template type list, printer list), then OK, Apply and Cancel. The presenter fills the
 * lists and turns the sections on and off; every user action is forwarded to the observer given to
 * SetObserver. A level with an entity loader (Location, Division) becomes a target only with an
 * entity picked from the find list, which the loader fills around the typed start text: the
 * entities before it (Reverse) above those from it on (Forward), the first of these selected when
 * it starts with the text. Any other level is the target by itself. A new target clears the
 * template type, so the printer shown is always the one stored for the target and type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvneZo.Parameters;
using EvneZo.Templates;
using Medsphere.LongList;

namespace EvneZo.Printing.Swf
{
   internal class PrinterPreferencesDialog : Form, IPrinterPreferencesDialog
   {
      /// <summary>
      /// Set this through SetObserver before the form is shown; the selection, text and check
      /// handlers call it without a null check.
      /// </summary>
      private IPrinterPreferencesDialogObserver _observer;
      /// <summary>
      /// Used only to look up the entity loader of each printer level the user picks.
      /// </summary>
      private readonly IParameterEntityRepository _entityRepository;
      /// <summary>
      /// The chosen printer level's entity loader; null for a level without entities.
      /// </summary>
      private Func<string, Direction, IEnumerable<IItem>> _loader;

      private TableLayoutPanel tableLayoutPanel1;
      private GroupBox promptGroupBox;
      private TableLayoutPanel promptTableLayoutPanel;
      private Label lblPromptLevel;
      private ComboBox promptLevelComboBox;
      private CheckBox promptCheckBox;
      private GroupBox printerGroupBox;
      private TableLayoutPanel printerTableLayoutPanel;
      private Label lblPrinterLevel;
      private ComboBox printerLevelComboBox;
      private Label lblEntity;
      private TextBox findTextBox;
      private ListBox entityListBox;
      private Label lblTemplateType;
      private ComboBox templateTypeComboBox;
      private Label lblPrinter;
      private ComboBox printerComboBox;
      private Button okButton;
      private Button applyButton;
      private Button cancelButton;

      /// <summary>
      /// Blocks until the dialog closes; the presenter closes it on OK or Cancel.
      /// </summary>
      public void Run()
      {
         ShowDialog();
      }

      public bool ConfirmOkToClearPrinter()
      {
         // Returns true only for Yes; No gives false.
         return MessageBox.Show(this, "No printer is selected: the default printer of this template type will be cleared. Continue?",
            "Clear Printer", MessageBoxButtons.YesNo) == DialogResult.Yes;
      }

      public void SetObserver(IPrinterPreferencesDialogObserver observer)
      {
         _observer = observer;
      }

      public void SetDefaultOrderPrinterSensitivity(bool sensitive)
      {
         // Disabling the group box also disables every control inside it: the level list, the find
         // box, the entity list, the template type list and the printer list.
         printerGroupBox.Enabled = sensitive;
      }

      /// <summary>
      /// The template type list needs a target.
      /// </summary>
      public void SetOrderPrinterTargetSensitivity(bool sensitive)
      {
         templateTypeComboBox.Enabled = sensitive;
      }

      /// <summary>
      /// The printer list needs a template type.
      /// </summary>
      public void SetOrderPrinterSensitivity(bool sensitive)
      {
         printerComboBox.Enabled = sensitive;
      }

      public void SetOrderPrinterTemplateTypes(IEnumerable<TemplateType> templateTypes)
      {
         templateTypeComboBox.Items.Clear();
         templateTypeComboBox.Items.AddRange(templateTypes.Cast<object>().ToArray());
      }

      public void SetOrderPrinterLevels(IEnumerable<ParameterLevel> levels)
      {
         SetLevels(printerLevelComboBox, levels);
      }

      /// <summary>
      /// Selects the listed printer of that name (in any case); the blank entry for null or a name
      /// not listed.
      /// </summary>
      public void SetDefaultOrderPrinter(Printer? printer)
      {
         // FindIndex gives -1 for a null printer or an unlisted name, and Math.Max turns that into
         // 0, the blank entry. For example, with the items "", A and B, a printer named "b" gives
         // index 2. When the index changes, OnPrinterSelectionChanged reports the new choice back
         // to the observer.
         printerComboBox.SelectedIndex = Math.Max(0, printerComboBox.Items.Cast<object>().ToList()
            .FindIndex(p => p is Printer listed && printer != null && string.Equals(listed.Name, printer.Value.Name, StringComparison.OrdinalIgnoreCase)));
      }

      public void SetPrintPromptLevels(IEnumerable<ParameterLevel> levels)
      {
         SetLevels(promptLevelComboBox, levels);
      }

      public void SetPrintPromptSensitivity(bool sensitive)
      {
         promptCheckBox.Enabled = sensitive;
      }

      public void SetPrintPrompt(bool? prompt)
      {
         // Setting CheckState raises CheckStateChanged when the state changes, so the observer
         // hears back the value it set.
         promptCheckBox.CheckState = prompt == null ? CheckState.Indeterminate : prompt.Value ? CheckState.Checked : CheckState.Unchecked;
      }

      void IPrinterPreferencesDialog.Close()
      {
         Close();
      }

      /// <summary>
      /// The printer list offers a blank entry, which stands for no printer, and the repository's
      /// printers; the repository of entities fills the find list of the Location and Division
      /// levels.
      /// </summary>
      public PrinterPreferencesDialog(IParameterEntityRepository entityRepository, IPrinterRepository printerRepository)
      {
         InitializeComponent();
         _entityRepository = entityRepository;
         // The blank entry must stay at index 0. SetDefaultOrderPrinter falls back to it, and
         // OnPrinterSelectionChanged treats it as no printer because it is not a Printer.
         printerComboBox.Items.Add("");
         printerComboBox.Items.AddRange(printerRepository.GetAll().Cast<object>().ToArray());
      }

      /// <summary>
      /// Each level is listed with its label.
      /// </summary>
      private static void SetLevels(ComboBox comboBox, IEnumerable<ParameterLevel> levels)
      {
         comboBox.Items.Clear();
         // Each entry pairs the level with its label. DisplayMember "Value" shows the label, and
         // SelectedLevel reads the level back from Key.
         comboBox.Items.AddRange(levels.Select(l => (object)new KeyValuePair<ParameterLevel, string>(l, l.ToLabel())).ToArray());
      }

      private static ParameterLevel? SelectedLevel(ComboBox comboBox)
      {
         // The cast holds only because SetLevels is the only code that fills the two level lists.
         return comboBox.SelectedItem == null ? (ParameterLevel?)null : ((KeyValuePair<ParameterLevel, string>)comboBox.SelectedItem).Key;
      }

      private void OnPromptLevelSelectionChanged(object sender, EventArgs e)
      {
         var level = SelectedLevel(promptLevelComboBox);
         if (level == null)
         {
            _observer.PrintPromptLevelUnselected();
            return;
         }
         _observer.PrintPromptLevelSelected(level.Value);
      }

      private void OnPromptCheckStateChanged(object sender, EventArgs e)
      {
         // CheckBox.Checked is also true when the state is Indeterminate, so the indeterminate
         // case has to be tested first.
         _observer.PrintPromptChanged(promptCheckBox.CheckState == CheckState.Indeterminate ? (bool?)null : promptCheckBox.Checked);
      }

      /// <summary>
      /// A level without entities is the target at once; a level with entities waits for one to be
      /// picked from its find list, which starts from an empty text.
      /// </summary>
      private void OnPrinterLevelSelectionChanged(object sender, EventArgs e)
      {
         var level = SelectedLevel(printerLevelComboBox);
         // The loader must be stored before LoadEntities runs below, because LoadEntities and the
         // find box's TextChanged handler both read it.
         _loader = level == null ? null : _entityRepository.GetLoader(level.Value);
         lblEntity.Text = _loader == null ? "" : level.Value.ToLabel() + ":";
         findTextBox.Enabled = entityListBox.Enabled = _loader != null;
         // When the old text was not empty, clearing it raises TextChanged, which loads the
         // entities again. The explicit LoadEntities call below covers the case where the text was
         // already empty.
         findTextBox.Text = "";
         LoadEntities();
         // Clearing the template type first means the observer hears that the type is unselected
         // before it hears about the new target.
         templateTypeComboBox.SelectedIndex = -1;
         if (level == null || _loader != null)
         {
            // A level with a loader stays without a target here. An empty find text never
            // auto-selects an entity, so the user has to pick one.
            _observer.OrderPrinterTargetUnselected();
            return;
         }
         _observer.OrderPrinterTargetSelected(level.Value);
      }

      private void OnFindTextChanged(object sender, EventArgs e)
      {
         LoadEntities();
      }

      private void LoadEntities()
      {
         // Clearing the selection before the items raises OnEntitySelectionChanged when something
         // was selected, which drops the old entity target.
         entityListBox.SelectedIndex = -1;
         entityListBox.Items.Clear();
         if (_loader == null)
            return;
         // The loader is called twice with the same text. For example, if Reverse yields one
         // entity and Forward yields Baker and Carter, the list shows that entity, then Baker,
         // then Carter. A find text of "ba" then selects index 1, which is before.Length.
         var before = _loader(findTextBox.Text, Direction.Reverse).ToArray();
         var from = _loader(findTextBox.Text, Direction.Forward).ToArray();
         entityListBox.Items.AddRange(before.Concat(from).Cast<object>().ToArray());
         // The auto-selection is reported through OnEntitySelectionChanged and becomes the target,
         // just as a click would.
         if (findTextBox.Text.Length > 0 && from.Length > 0 && from[0].Text.StartsWith(findTextBox.Text, StringComparison.OrdinalIgnoreCase))
            entityListBox.SelectedIndex = before.Length;
      }

      private void OnEntitySelectionChanged(object sender, EventArgs e)
      {
         // The cast holds because LoadEntities fills this list only with IItem values from the
         // loader.
         var entity = (IItem)entityListBox.SelectedItem;
         templateTypeComboBox.SelectedIndex = -1;
         if (entity == null)
         {
            _observer.OrderPrinterTargetUnselected();
            return;
         }
         // Value cannot be null here, because the list only has entities while a level with a
         // loader is selected.
         _observer.OrderPrinterTargetSelected(ParameterTarget.CreateWithEntity(SelectedLevel(printerLevelComboBox).Value,
            new ParameterEntity(entity.Id, entity.Text)));
      }

      private void OnTemplateTypeSelectionChanged(object sender, EventArgs e)
      {
         if (templateTypeComboBox.SelectedItem == null)
         {
            _observer.OrderPrinterTemplateTypeUnselected();
            return;
         }
         _observer.OrderPrinterTemplateTypeSelected((TemplateType)templateTypeComboBox.SelectedItem);
      }

      private void OnPrinterSelectionChanged(object sender, EventArgs e)
      {
         // The blank entry is a string and not a Printer, so choosing it reports that no printer
         // is selected.
         if (!(printerComboBox.SelectedItem is Printer printer))
         {
            _observer.OrderPrinterUnselected();
            return;
         }
         _observer.OrderPrinterSelected(printer);
      }

      private void OnOkClicked(object sender, EventArgs e)
      {
         // okButton sets no DialogResult, so the form stays open until the presenter closes it
         // through IPrinterPreferencesDialog.Close.
         _observer.OkActivated();
      }

      private void OnApplyClicked(object sender, EventArgs e)
      {
         // Apply leaves the dialog open, so the user can keep editing after the observer handles
         // it.
         _observer.ApplyActivated();
      }

      /// <summary>
      /// cancelButton is the form's CancelButton, so Esc also ends the modal loop after this call.
      /// </summary>
      private void OnCancelClicked(object sender, EventArgs e)
      {
         _observer.CancelActivated();
      }

      /// <summary>
      /// The outer table holds the print-prompt group above the default order printer group, then
      /// OK, Apply and Cancel. Each group's table has a label column and a control column; the
      /// find text box and list of the level's entities sit between the level and the template
      /// type.
      /// </summary>
      private void InitializeComponent()
      {
         tableLayoutPanel1 = new TableLayoutPanel();
         promptGroupBox = new GroupBox();
         promptTableLayoutPanel = new TableLayoutPanel();
         lblPromptLevel = new Label();
         promptLevelComboBox = new ComboBox();
         promptCheckBox = new CheckBox();
         printerGroupBox = new GroupBox();
         printerTableLayoutPanel = new TableLayoutPanel();
         lblPrinterLevel = new Label();
         printerLevelComboBox = new ComboBox();
         lblEntity = new Label();
         findTextBox = new TextBox();
         entityListBox = new ListBox();
         lblTemplateType = new Label();
         templateTypeComboBox = new ComboBox();
         lblPrinter = new Label();
         printerComboBox = new ComboBox();
         okButton = new Button();
         applyButton = new Button();
         cancelButton = new Button();
         tableLayoutPanel1.SuspendLayout();
         promptGroupBox.SuspendLayout();
         promptTableLayoutPanel.SuspendLayout();
         printerGroupBox.SuspendLayout();
         printerTableLayoutPanel.SuspendLayout();
         SuspendLayout();
         // 
         // tableLayoutPanel1
         // 
         tableLayoutPanel1.ColumnCount = 4;
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
         tableLayoutPanel1.Controls.Add(promptGroupBox, 0, 0);
         tableLayoutPanel1.Controls.Add(printerGroupBox, 0, 1);
         tableLayoutPanel1.Controls.Add(okButton, 1, 2);
         tableLayoutPanel1.Controls.Add(applyButton, 2, 2);
         tableLayoutPanel1.Controls.Add(cancelButton, 3, 2);
         tableLayoutPanel1.SetColumnSpan(promptGroupBox, 4);
         tableLayoutPanel1.SetColumnSpan(printerGroupBox, 4);
         tableLayoutPanel1.Dock = DockStyle.Fill;
         tableLayoutPanel1.Name = "tableLayoutPanel1";
         tableLayoutPanel1.RowCount = 3;
         tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
         tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
         tableLayoutPanel1.RowStyles.Add(new RowStyle());
         tableLayoutPanel1.TabIndex = 0;
         // 
         // promptGroupBox
         // 
         promptGroupBox.Controls.Add(promptTableLayoutPanel);
         promptGroupBox.Dock = DockStyle.Fill;
         promptGroupBox.Name = "promptGroupBox";
         promptGroupBox.TabIndex = 1;
         promptGroupBox.TabStop = false;
         promptGroupBox.Text = "Print Prompt";
         // 
         // promptTableLayoutPanel
         // 
         promptTableLayoutPanel.ColumnCount = 2;
         promptTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
         promptTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         promptTableLayoutPanel.Controls.Add(lblPromptLevel, 0, 0);
         promptTableLayoutPanel.Controls.Add(promptLevelComboBox, 1, 0);
         promptTableLayoutPanel.Controls.Add(promptCheckBox, 1, 1);
         promptTableLayoutPanel.Dock = DockStyle.Fill;
         promptTableLayoutPanel.Name = "promptTableLayoutPanel";
         promptTableLayoutPanel.RowCount = 2;
         promptTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
         promptTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
         promptTableLayoutPanel.TabIndex = 0;
         // 
         // lblPromptLevel
         // 
         lblPromptLevel.Anchor = AnchorStyles.Left;
         lblPromptLevel.AutoSize = true;
         lblPromptLevel.Name = "lblPromptLevel";
         lblPromptLevel.Text = "L&evel:";
         // 
         // promptLevelComboBox
         // 
         promptLevelComboBox.DisplayMember = "Value";
         promptLevelComboBox.Dock = DockStyle.Fill;
         promptLevelComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
         promptLevelComboBox.Name = "promptLevelComboBox";
         promptLevelComboBox.TabIndex = 1;
         promptLevelComboBox.SelectedIndexChanged += OnPromptLevelSelectionChanged;
         // 
         // promptCheckBox
         // 
         promptCheckBox.AutoSize = true;
         promptCheckBox.Name = "promptCheckBox";
         promptCheckBox.TabIndex = 2;
         promptCheckBox.Text = "&Show the print dialog (grey: not set)";
         promptCheckBox.ThreeState = true;
         promptCheckBox.UseVisualStyleBackColor = true;
         promptCheckBox.CheckStateChanged += OnPromptCheckStateChanged;
         // 
         // printerGroupBox
         // 
         printerGroupBox.Controls.Add(printerTableLayoutPanel);
         printerGroupBox.Dock = DockStyle.Fill;
         printerGroupBox.Name = "printerGroupBox";
         printerGroupBox.TabIndex = 3;
         printerGroupBox.TabStop = false;
         printerGroupBox.Text = "Default Order Printer";
         // 
         // printerTableLayoutPanel
         // 
         printerTableLayoutPanel.ColumnCount = 2;
         printerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
         printerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         printerTableLayoutPanel.Controls.Add(lblPrinterLevel, 0, 0);
         printerTableLayoutPanel.Controls.Add(printerLevelComboBox, 1, 0);
         printerTableLayoutPanel.Controls.Add(lblEntity, 0, 1);
         printerTableLayoutPanel.Controls.Add(findTextBox, 1, 1);
         printerTableLayoutPanel.Controls.Add(entityListBox, 1, 2);
         printerTableLayoutPanel.Controls.Add(lblTemplateType, 0, 3);
         printerTableLayoutPanel.Controls.Add(templateTypeComboBox, 1, 3);
         printerTableLayoutPanel.Controls.Add(lblPrinter, 0, 4);
         printerTableLayoutPanel.Controls.Add(printerComboBox, 1, 4);
         printerTableLayoutPanel.Dock = DockStyle.Fill;
         printerTableLayoutPanel.Name = "printerTableLayoutPanel";
         printerTableLayoutPanel.RowCount = 5;
         printerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
         printerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
         printerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
         printerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
         printerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
         printerTableLayoutPanel.TabIndex = 0;
         // 
         // lblPrinterLevel
         // 
         lblPrinterLevel.Anchor = AnchorStyles.Left;
         lblPrinterLevel.AutoSize = true;
         lblPrinterLevel.Name = "lblPrinterLevel";
         lblPrinterLevel.Text = "Le&vel:";
         // 
         // printerLevelComboBox
         // 
         printerLevelComboBox.DisplayMember = "Value";
         printerLevelComboBox.Dock = DockStyle.Fill;
         printerLevelComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
         printerLevelComboBox.Name = "printerLevelComboBox";
         printerLevelComboBox.TabIndex = 1;
         printerLevelComboBox.SelectedIndexChanged += OnPrinterLevelSelectionChanged;
         // 
         // lblEntity
         // 
         lblEntity.Anchor = AnchorStyles.Left;
         lblEntity.AutoSize = true;
         lblEntity.Name = "lblEntity";
         // 
         // findTextBox
         // 
         findTextBox.Dock = DockStyle.Fill;
         findTextBox.Enabled = false;
         findTextBox.Name = "findTextBox";
         findTextBox.TabIndex = 2;
         findTextBox.TextChanged += OnFindTextChanged;
         // 
         // entityListBox
         // 
         entityListBox.Dock = DockStyle.Fill;
         entityListBox.Enabled = false;
         entityListBox.IntegralHeight = false;
         entityListBox.Name = "entityListBox";
         entityListBox.Size = new Size(300, 90);
         entityListBox.TabIndex = 3;
         entityListBox.SelectedIndexChanged += OnEntitySelectionChanged;
         // 
         // lblTemplateType
         // 
         lblTemplateType.Anchor = AnchorStyles.Left;
         lblTemplateType.AutoSize = true;
         lblTemplateType.Name = "lblTemplateType";
         lblTemplateType.Text = "&Template type:";
         // 
         // templateTypeComboBox
         // 
         templateTypeComboBox.DisplayMember = "Name";
         templateTypeComboBox.Dock = DockStyle.Fill;
         templateTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
         templateTypeComboBox.Name = "templateTypeComboBox";
         templateTypeComboBox.TabIndex = 4;
         templateTypeComboBox.SelectedIndexChanged += OnTemplateTypeSelectionChanged;
         // 
         // lblPrinter
         // 
         lblPrinter.Anchor = AnchorStyles.Left;
         lblPrinter.AutoSize = true;
         lblPrinter.Name = "lblPrinter";
         lblPrinter.Text = "&Printer:";
         // 
         // printerComboBox
         // 
         printerComboBox.DisplayMember = "Name";
         printerComboBox.Dock = DockStyle.Fill;
         printerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
         printerComboBox.Name = "printerComboBox";
         printerComboBox.TabIndex = 5;
         printerComboBox.SelectedIndexChanged += OnPrinterSelectionChanged;
         // 
         // okButton
         // 
         okButton.MinimumSize = new Size(75, 0);
         okButton.Name = "okButton";
         okButton.Size = new Size(75, 23);
         okButton.TabIndex = 6;
         okButton.Text = "&OK";
         okButton.UseVisualStyleBackColor = true;
         okButton.Click += OnOkClicked;
         // 
         // applyButton
         // 
         applyButton.MinimumSize = new Size(75, 0);
         applyButton.Name = "applyButton";
         applyButton.Size = new Size(75, 23);
         applyButton.TabIndex = 7;
         applyButton.Text = "&Apply";
         applyButton.UseVisualStyleBackColor = true;
         applyButton.Click += OnApplyClicked;
         // 
         // cancelButton
         // 
         cancelButton.DialogResult = DialogResult.Cancel;
         cancelButton.MinimumSize = new Size(75, 0);
         cancelButton.Name = "cancelButton";
         cancelButton.Size = new Size(75, 23);
         cancelButton.TabIndex = 8;
         cancelButton.Text = "&Cancel";
         cancelButton.UseVisualStyleBackColor = true;
         cancelButton.Click += OnCancelClicked;
         // 
         // PrinterPreferencesDialog
         // 
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         CancelButton = cancelButton;
         ClientSize = new Size(460, 400);
         Controls.Add(tableLayoutPanel1);
         FormBorderStyle = FormBorderStyle.FixedDialog;
         MaximizeBox = false;
         MinimizeBox = false;
         Name = "PrinterPreferencesDialog";
         ShowInTaskbar = false;
         StartPosition = FormStartPosition.CenterParent;
         Text = "Printer Preferences";
         printerTableLayoutPanel.ResumeLayout(false);
         printerTableLayoutPanel.PerformLayout();
         printerGroupBox.ResumeLayout(false);
         printerGroupBox.PerformLayout();
         promptTableLayoutPanel.ResumeLayout(false);
         promptTableLayoutPanel.PerformLayout();
         promptGroupBox.ResumeLayout(false);
         promptGroupBox.PerformLayout();
         tableLayoutPanel1.ResumeLayout(false);
         tableLayoutPanel1.PerformLayout();
         ResumeLayout(false);
      }
   }
}
