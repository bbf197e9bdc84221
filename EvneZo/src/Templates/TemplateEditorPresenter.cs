/*
 * Drives the template editor dialog: the dialog calls the observer methods, and the presenter
 * keeps the model and tells the view what to show. Choosing a layout kind loads its entries and
 * its standard fields. Choosing an entry loads or creates a Template, and RefreshSelection then
 * repaints everything from it. Each edit in the view changes a FieldLineItem row and then rebuilds
 * the template's item list from the enabled rows, which keeps _fieldItems and _template in step.
 * OK validates the entry and saves it with its template, import and export go through the
 * serializer, and marking inactive goes to the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvneZo.Mapping;
using EvneZo.Serialization;
using EvneZo.Validation;
using System.Windows.Forms;
using System.IO;

namespace EvneZo.Templates
{
    internal class TemplateEditorPresenter : ITemplateEditorDialogObserver
    {
        private readonly ITemplateEditorDialog _dlg;
        private readonly IPreviewer _previewer;
        private readonly IFieldRepository _fieldRepo;
        private readonly ITemplateRepository _repo;
        private readonly ISerializer<Template> _serializer;
        /// <summary>
        /// Standard fields for the current layout kind, taken from the field repository; empty when
        /// no kind is chosen.
        /// </summary>
        private IList<Field> _fields = new List<Field>();
        /// <summary>
        /// Free-text fields of the current template, listed after the standard ones; cleared or
        /// rebuilt on every selection change.
        /// </summary>
        private IList<Field> _customFields = new List<Field>();
        /// <summary>
        /// One row per field in the dialog, standard fields first and then free text. A row's
        /// position is the index the dialog uses in its SetField calls.
        /// </summary>
        private IList<FieldLineItem> _fieldItems = new List<FieldLineItem>();
        /// <summary>
        /// Entries of the current kind, which ValidateName checks when an imported template is
        /// named.
        /// </summary>
        private IList<TemplateEntry> _targetEntries = new TemplateEntry[0];
        /// <summary>
        /// The layout being edited. It is null unless both a kind and an entry are selected, and
        /// most edit handlers then do nothing.
        /// </summary>
        private Template _template;
        private TemplateType _currentTarget;
        private TemplateEntry _currentEntry;

        /// <summary>
        /// Registers as observer before filling the dialog. It then lists one template type per
        /// Target value and disables the entry and import controls until a kind is chosen. The
        /// final RefreshSelection runs with nothing selected, so it clears the template and
        /// disables the template area.
        /// </summary>
        public TemplateEditorPresenter(ITemplateEditorDialog dialog, IFieldRepository fieldRepository, ISerializer<Template> serializer, IMapper<Target, TemplateType> targetToTtMapper, ITemplateRepository repository, IPreviewer previewer)
        {
            _dlg = dialog;
            _repo = repository;
            _serializer = serializer;
            _previewer = previewer;

            _dlg.SetObserver(this);

            _fieldRepo = fieldRepository;

            _dlg.SetTemplateTypes(from t in (Target[])Enum.GetValues(typeof(Target))
                                  select targetToTtMapper.Map(t));


            _dlg.SetTemplateEntriesSensitivity(false);
            _dlg.SetImportActionSensitivity(false);

            RefreshSelection();
        }


        public void Execute()
        {
            _dlg.Run();
        }

        /// <summary>
        /// Previews the in-memory template, unsaved edits included, for the selected entry's
        /// target.
        /// </summary>
        public void PreviewActivated()
        {
            _previewer.Preview(_currentEntry.Target, _template);
        }

        /// <summary>
        /// Does nothing without both a kind and a template. It then requires an activation date,
        /// and on CII and C35 prescriptions a REPRINT item (matched ignoring case), before it saves
        /// and closes.
        /// </summary>
        public void OkActivated()
        {
            if (_currentTarget == null || _template == null)
            {
                return;
            }
            if (_currentEntry.ActiveOn == null)
            {
                _dlg.ShowActiveOnRequiredErrorMessage();
                return;
            }

            var field = _template.Items.FirstOrDefault(item => item.TemplateItemID.ToUpper() == "REPRINT");
            if (field == null)
            {
                if (_currentTarget.Target == Target.CiiPrescription || _currentTarget.Target == Target.C35Prescription)
                {
                    _dlg.ShowReprintRequiredErrorMessage();
                    return;
                }
            }
            // If any one of the six page values is zero or negative, all six are reset together to
            // the CreateNewTemplate defaults. For example, a top margin of 0 on an otherwise valid
            // page still sets width 8.5, height 11 and margins 1.5, 1.5, 1 and 1.
            if(_template.PageHeight <=0 ||
                _template.PageWidth <= 0 ||
                _template.LeftMargin <= 0 ||
                _template.RightMargin <= 0 ||
                _template.TopMargin <= 0 ||
                _template.BottomMargin <= 0
                )
            {
                _template.PageWidth = 8.5f;
                _template.PageHeight = 11;
                _template.TopMargin = 1.5f;
                _template.LeftMargin = 1.5f;
                _template.RightMargin = 1;
                _template.BottomMargin = 1;
            }
            _repo.Save(_currentEntry, _template);
            _dlg.Close();
        }

        public void CancelActivated()
        {
            _dlg.Close();
        }

        /// <summary>
        /// Creates a new entry named by the user, with ValidateName rejecting a name this kind
        /// already uses. The entry is added to the dialog's list, and then the template is replaced
        /// with the file's contents.
        /// </summary>
        public void ImportActivated()
        {
            var filename = _dlg.SelectImportFile();
            if (string.IsNullOrEmpty(filename)) { return; }

            var name = _dlg.PromptForImportedTemplateName(Path.GetFileNameWithoutExtension(filename),
                                                          ValidateName);

            _currentEntry = TemplateEntry.CreateNew(_currentTarget.Target, name);
            _dlg.AddAndSelectTemplateEntry(_currentEntry);

            using (var file = File.OpenRead(filename))
            {
                using (var sr = new StreamReader(file))
                {
                    // The serializer returns null for an empty file, and RefreshViewFromTemplate
                    // then disables the template area.
                    _template = _serializer.Deserialize(sr.ReadToEnd());
                }
            }

            // Free-text items in the imported layout become fields, so the dialog shows rows for
            // them after the standard fields.
            _customFields = new List<Field>(GetCurrentFreeTextFields().Select(c => Field.CreateFreeText(c.TemplateItemID)));


            _dlg.SetFields(_fields.Concat(_customFields));
            // The imported entry is new, so its activation date can be set.
            _dlg.SetActiveOnSensitivity(true);

            RefreshViewFromTemplate();
        }

        /// <summary>
        /// Writes the serialized current template to the chosen file, replacing any existing
        /// content. Cancelling the file choice writes nothing.
        /// </summary>
        public void ExportActivated()
        {
            var filename = _dlg.SelectExportFile();
            if (string.IsNullOrEmpty(filename)) { return; }

            using (var file = File.CreateText(filename))
            {
                file.Write(_serializer.Serialize(_template));
            }
        }

        /// <summary>
        /// After the user confirms, the repository marks the entry inactive and the entry list is
        /// reloaded from the repository.
        /// </summary>
        public void MarkInactiveActivated()
        {
            if (_currentEntry == null) { return; }
            if (!_dlg.VerifyMarkInactive(_currentEntry)) { return; }

            _repo.MarkInactive(_currentEntry);

            RefreshTemplateEntries();
        }

        /// <summary>
        /// Builds the id as FREE_TEXT_ID followed by the label in parentheses, so the label Note
        /// gives FreeText(Note). A label whose id matches an existing row, ignoring case, is
        /// refused.
        /// </summary>
        public void AddFreeTextActivated()
        {
            string label = _dlg.PromptForFreeTextFieldLabel();
            if (string.IsNullOrEmpty(label))
            { return; }
            string id = Field.FREE_TEXT_ID + "(" + label + ")";
            foreach (FieldLineItem fieldItem in _fieldItems)
            {
                if (fieldItem.Id.ToUpper() == id.ToUpper())
                {
                    MessageBox.Show("There is already a field with the name " + label  + ".  Please try again.");
                    return;
                }
            }


            // The new field is appended to the rows and to the dialog at the same position, so
            // index Count - 1 addresses it in both.
            Field field = Field.CreateFreeText(id);
            _customFields.Add(field);
             
            _fieldItems.Add(new FieldLineItem(field.Id));

            _dlg.AppendField(field);

            var index = _fieldItems.Count - 1;
            // No id is passed, so the row is found by index unless some row has an empty id. The
            // row is then enabled with the label and pushed into the template.
            UpdateField(index, f =>
            {
                f.Enabled = true;
                f.Label = label;
            });
            
            _dlg.SetFieldEnabled(index, true);
            _dlg.SetFieldLabel(index, label, field.Id);
            _dlg.FocusField(index);
        }

        /// <summary>
        /// Clears both selections before RefreshFields, so the standard field list is emptied; the
        /// entry list is then emptied and the entry and import controls are disabled.
        /// </summary>
        public void TemplateTypeUnselected()
        {
            _currentTarget = null;
            _currentEntry = null;

            RefreshFields();
            _dlg.SetTemplateEntries(new TemplateEntry[0]);
            _dlg.SetTemplateEntriesSensitivity(false);
            _dlg.SetImportActionSensitivity(false);

            RefreshSelection();
        }

        /// <summary>
        /// Sets the kind first, because RefreshTemplateEntries and RefreshFields both read it.
        /// </summary>
        public void TemplateTypeSelected(TemplateType template)
        {
            _currentTarget = template;

            RefreshTemplateEntries();
            _dlg.SetTemplateEntriesSensitivity(true);
            _dlg.SetImportActionSensitivity(true);
            RefreshFields();

            RefreshSelection();
        }

        public void TemplateEntryUnselected()
        {
            _currentEntry = null;
            RefreshSelection();
        }

        public void TemplateEntrySelected(TemplateEntry entry)
        {
            _currentEntry = entry;
            RefreshSelection();
        }

        /// <summary>
        /// Only a new entry takes the date; changes with no entry or with a saved entry are
        /// ignored.
        /// </summary>
        public void ActiveOnChanged(DateTime? activeOn)
        {
            if (_currentEntry == null || !_currentEntry.IsNew) { return; }
            _currentEntry.ActiveOn = activeOn;
        }

        /// <summary>
        /// UpdateFont throws for an empty name or a size of zero or less, leaving the template
        /// unchanged. On success the view's font is reloaded from the model.
        /// </summary>
        public void FontChanged(string font, float emSize)
        {
            if (_template != null)
            {
                _template.UpdateFont(font, emSize);
                LoadViewFontFromModel();
            }
        }

        /// <summary>
        /// The page and margin handlers store the value as given, even zero or negative.
        /// OkActivated and LoadPageInfoFromModel deal with such values later.
        /// </summary>
        public void PageHeightChanged(float newValue)
        {
            if (_template != null)
            {
                _template.PageHeight = newValue;
            }
        }

        public void PageWidthChanged(float newValue)
        {
            if (_template != null)
            {
                _template.PageWidth = newValue;
            }
        }

        public void TopMarginChanged(float newValue)
        {
            if (_template != null)
            {
                _template.TopMargin = newValue;
            }
        }

        public void BottomMarginChanged(float newValue)
        {
            if (_template != null)
            {
                _template.BottomMargin = newValue;
            }
        }

        public void LeftMarginChanged(float newValue)
        {
            if (_template != null)
            {
                _template.LeftMargin = newValue;
            }
        }

        public void RightMarginChanged(float newValue)
        {
            if (_template != null)
            {
                _template.RightMargin = newValue;
            }
        }

        /// <summary>
        /// On enable, a row with no label gets the standard field's description plus a colon and a
        /// space, so the description Date gives "Date: ". First throws if the id is not among the
        /// standard fields.
        /// </summary>
        public void FieldEnabled(int index, string fieldId)
        {
            UpdateField(index, f =>
            {
                f.Enabled = true;
                if (string.IsNullOrEmpty(f.Label))
                {
                    f.Label = _fields.First(fi => fi.Id == f.Id).Description + ": ";
                    _dlg.SetFieldLabel(index, f.Label, fieldId);
                }
            }, fieldId);
        }

        /// <summary>
        /// Sync runs at once, and only enabled rows become configurations, so this removes the
        /// field from the template. The row keeps its label, line and column.
        /// </summary>
        public void FieldDisabled(int index, string fieldId)
        {
            UpdateField(index, f => f.Enabled = false, fieldId);
        }

        public void FieldLabelChanged(int index, string label, string fieldId)
        {
            UpdateField(index, f => f.Label = label, fieldId);
        }

        public void FieldLineChanged(int index, int line, string fieldId)
        {
            UpdateField(index, f => f.Line = line, fieldId);
        }

        public void FieldColumnChanged(int index, int column, string fieldId)
        {
            UpdateField(index, f => f.Column = column, fieldId);
        }

        /// <summary>
        /// Kept so ValidateName checks against the same entries the dialog shows.
        /// </summary>
        private void RefreshTemplateEntries()
        {
            _targetEntries = _repo.GetAll(_currentTarget.Target).ToList();

            _dlg.SetTemplateEntries(_targetEntries);
        }

        /// <summary>
        /// The else branch runs only when a kind is set, so GetCurrentTarget has a value there.
        /// </summary>
        private void RefreshFields()
        {
            if (_currentTarget == null) { _fields = new Field[0]; }
            else { _fields = new List<Field>(_fieldRepo.GetAll(GetCurrentTarget().Value)); }

            _dlg.SetFields(_fields);
        }

        /// <summary>
        /// Picks the template from the selection: none without both a kind and an entry, a fresh
        /// default for a new entry, and otherwise the stored one, or a default when the repository
        /// returns null. It then rebuilds the free-text field list, resets the dialog's fields and
        /// controls, and repaints from the template, which also rebuilds _fieldItems.
        /// </summary>
        private void RefreshSelection()
        {
            if (_currentTarget == null || _currentEntry == null)
            {
                _template = null;
                _customFields.Clear();
            }
            else if (_currentEntry.IsNew)
            {
                _template = CreateNewTemplate();
                _customFields.Clear();
            }
            else
            {
                _template = _repo.Get(_currentEntry) ?? CreateNewTemplate();
                _customFields = new List<Field>();

                foreach (FieldConfiguration field in _template.Items)
                {
                    // Any item whose id contains FreeText, matched with case, is treated as free
                    // text.
                    if (field.TemplateItemID != null && field.TemplateItemID.Contains(Field.FREE_TEXT_ID))
                    {
                        Field temp = Field.CreateFreeText(field.TemplateItemID);
                        temp.Description = field.TemplateItemID;
                        temp.Id = field.TemplateItemID;
                        temp.IsFreeText = true;
                        temp.Line = field.Line;
                        temp.Column = field.Column;
                        temp.SampleValue = null;
                        temp.Label = field.Label;
                        _customFields.Add(temp);
                        
                    }
                }
            }

            _dlg.SetFields(_fields.Concat(_customFields));
            // Only new entries take an activation date, and only saved entries can be marked
            // inactive.
            _dlg.SetActiveOnSensitivity(_currentEntry != null && _currentEntry.IsNew);
            _dlg.SetMarkInactiveSensitivity(_currentEntry != null && !_currentEntry.IsNew);
            _dlg.SetActiveOn(_currentEntry == null ? (DateTime?)null : _currentEntry.ActiveOn);

            RefreshViewFromTemplate();
        }

        /// <summary>
        /// Prefers the row whose id equals fieldId and falls back to the index. Every change then
        /// rewrites the template's whole item list.
        /// </summary>
        private void UpdateField(int index, Action<FieldLineItem> action, string fieldId = "")
        {
            var fieldItem = _fieldItems.FirstOrDefault(item => item.Id == fieldId) ??
                            _fieldItems[index];

            action(fieldItem);

            SyncFieldLineItemsToTemplate();
        }

        /// <summary>
        /// Rebuilds the configurations from the enabled rows only, in row order, and replaces the
        /// old list with them. An item that has no row therefore does not survive the sync.
        /// </summary>
        private void SyncFieldLineItemsToTemplate()
        {
            if (_template == null) { return; }
            var configurations = from i in _fieldItems
                                 where i.Enabled
                                 select new FieldConfiguration(i.Id)
                                        {
                                            Column = i.Column,
                                            Line = i.Line,
                                            Label = i.Label
                                        };

            _template.ReplaceItemConfigurations(configurations);
        }

        private Target? GetCurrentTarget()
        {
            if (_currentTarget == null) { return null; }
            return _currentTarget.Target;
        }

        /// <summary>
        /// The default layout for new entries: Courier New at size 10, with the same page and
        /// margin values that OkActivated falls back to.
        /// </summary>
        private Template CreateNewTemplate()
        {
            var t = new Template();
            t.UpdateFont("Courier New", 10);
            t.PageWidth = 8.5f;
            t.PageHeight = 11;
            t.TopMargin = 1.5f;
            t.LeftMargin = 1.5f;
            t.RightMargin = 1;
            t.BottomMargin = 1;
            return t;
        }

        /// <summary>
        /// Disables the template controls when there is no template. The font and page loaders then
        /// return early or show defaults, and the field rows are rebuilt with every row disabled.
        /// </summary>
        private void RefreshViewFromTemplate()
        {
            _dlg.SetTemplateSensitivity(_template != null);

            LoadViewFontFromModel();
            LoadPageInfoFromModel();
            LoadFieldConfigFromModel();
        }

        private void LoadViewFontFromModel()
        {
            if (_template == null) { return; }

            _dlg.SetFont(_template.FontFamily, _template.FontEmSize);
        }

        /// <summary>
        /// With no template, or with any of the six values zero or negative, the dialog shows 8.5
        /// by 11 with margins 1.5, 1.5, 1 and 1. The template itself is left unchanged.
        /// </summary>
        private void LoadPageInfoFromModel()
        {
            if (_template == null || _template != null && (_template.PageHeight <= 0 ||
                _template.PageWidth <= 0 ||
                _template.LeftMargin <= 0 ||
                _template.RightMargin <= 0 ||
                _template.TopMargin <= 0 ||
                _template.BottomMargin <= 0
                ))
            {
                _dlg.SetPageSize(8.5f, 11);
                _dlg.SetMarginSize(1.5f, 1.5f, 1f, 1f);
                return;
            }
            _dlg.SetPageSize(_template.PageWidth, _template.PageHeight);
            // SetMarginSize takes top, left, bottom and right, in that order.
            _dlg.SetMarginSize(
                _template.TopMargin, _template.LeftMargin,
                _template.BottomMargin, _template.RightMargin);
        }

        /// <summary>
        /// Builds one row per standard field, enabled with its settings when the template has a
        /// configuration with that id. It then adds one row per free-text configuration. The
        /// counter i is the index the dialog and UpdateField use for each row.
        /// </summary>
        private void LoadFieldConfigFromModel()
        {
            _fieldItems = _fields.Select(f => MapFieldToFieldLineItem(f.Id))
                .Concat(GetCurrentFreeTextFields().Select(c => MapFieldToFieldLineItem(c.TemplateItemID, c)))
                .ToList();
            var i = 0;
            foreach (var item in _fieldItems)
            {
                _dlg.SetFieldEnabled(i, item.Enabled);
                _dlg.SetFieldLabel(i, item.Label, item.Id);
                _dlg.SetFieldColumn(i, item.Column);
                _dlg.SetFieldLine(i, item.Line);
                i++;
            }
        }

        /// <summary>
        /// The query is lazy and reads the item list only when enumerated; both callers enumerate
        /// it straight away.
        /// </summary>
        private IEnumerable<FieldConfiguration> GetCurrentFreeTextFields()
        {
            if (_template == null)
            {
                return new FieldConfiguration[0];
            }
            return _template.Items.Where(i => i.TemplateItemID != null && i.TemplateItemID.Contains(Field.FREE_TEXT_ID));
        }

        /// <summary>
        /// Takes the first configuration whose id matches exactly. With no template or no match,
        /// the row is disabled, with an empty label and line and column 0.
        /// </summary>
        private FieldLineItem MapFieldToFieldLineItem(string fieldId)
        {
            var configuration = _template == null ? null :
                _template.Items.FirstOrDefault(c => c.TemplateItemID == fieldId);
            return MapFieldToFieldLineItem(fieldId, configuration);
        }

        private FieldLineItem MapFieldToFieldLineItem(string fieldId, FieldConfiguration configuration)
        {
            var ret = new FieldLineItem(fieldId);

            if (configuration != null)
            {
                ret.Enabled = true;
                ret.Label = configuration.Label;
                ret.Line = configuration.Line;
                ret.Column = configuration.Column;
            }

            return ret;
        }

        /// <summary>
        /// Compares names ignoring case under invariant rules, so Rx1 and RX1 clash.
        /// </summary>
        private ValidationResult ValidateName(string name)
        {
            bool found = _targetEntries.Any(e => e.Name.ToUpperInvariant() == name.ToUpperInvariant());
            if (found)
            {
                return ValidationResult.CreateForFailure("Template name already exists");
            }

            return ValidationResult.Success;
        }

        /// <summary>
        /// Editable row state for one field as the dialog shows it. The id is fixed at creation,
        /// and rows and template configurations are matched on it.
        /// </summary>
        private class FieldLineItem
        {
            public bool Enabled { get; set; }
            public string Id { get; private set; }
            public string Label { get; set; }
            public int Line { get; set; }
            public int Column { get; set; }

            public FieldLineItem(string id)
            {
                Id = id;
            }
        }
    }
}
