/*
 * The print-template editor's jobs through its presenter, with the component's own field list,
 * sample, previewer, serializer and template repository on the stand-in session: load, edit,
 * preview and save, the OK refusals, export and import with the name check, and marking inactive.
 * Only the editor dialog and the preview window, which wait for a person, are doubles. Then the
 * template repository's store call and its reading of templates that carry a MessageId field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CIA_CSS;
using EvneZo;
using EvneZo.Templates;
using EvneZo.Templates.VC;
using EvneZo.Validation;
using Medsphere.FMDateTime.VC;
using Xunit;

namespace Tests.EvneZo
{
    public class TemplateEditorTests
    {
        /// <summary>
        /// One row per field in the dialog. SetFields and AppendField keep Rows index-aligned with
        /// Fields.
        /// </summary>
        private class Row
        {
            public bool Enabled;
            public string Label;
            public int Line;
            public int Column;
        }

        /// <summary>
        /// Keeps what the presenter shows and answers the prompts as "the user" was told to.
        /// </summary>
        private class EditorDialog : ITemplateEditorDialog
        {
            /// <summary>
            /// The presenter sets this in its constructor. After that, it is the only way tests
            /// reach the presenter.
            /// </summary>
            public ITemplateEditorDialogObserver Observer;
            public List<TemplateType> Types = new List<TemplateType>();
            public List<TemplateEntry> Entries = new List<TemplateEntry>();
            public TemplateEntry Selected;
            public List<Field> Fields = new List<Field>();
            public List<Row> Rows = new List<Row>();
            public List<string> Messages = new List<string>();
            public bool Closed;
            public string FreeTextLabel;
            public string ExportFile;
            public string ImportFile;
            /// <summary>
            /// The names offered, in order, when an import asks for a new template name.
            /// </summary>
            public Queue<string> ImportNames = new Queue<string>();
            /// <summary>
            /// What VerifyMarkInactive answers. False makes the presenter keep the template.
            /// </summary>
            public bool ConfirmMarkInactive;

            /// <summary>
            /// Returns -1 when no field has the id.
            /// </summary>
            public int Index(string fieldId) { return Fields.FindIndex(f => f.Id == fieldId); }

            public void SetObserver(ITemplateEditorDialogObserver observer) { Observer = observer; }
            public void SetTemplateTypes(IEnumerable<TemplateType> templates) { Types = templates.ToList(); }
            public void SetTemplateEntries(IEnumerable<TemplateEntry> entries) { Entries = entries.ToList(); }
            public void AddAndSelectTemplateEntry(TemplateEntry entry) { Entries.Add(entry); Selected = entry; }
            /// <summary>
            /// Replaces the rows with fresh defaults, one per field, so values set for an earlier
            /// template do not carry over.
            /// </summary>
            public void SetFields(IEnumerable<Field> items) { Fields = items.ToList(); Rows = Fields.Select(f => new Row()).ToList(); }
            public void AppendField(Field field) { Fields.Add(field); Rows.Add(new Row()); }
            public void FocusField(int index) { }
            public void SetTemplateEntriesSensitivity(bool sensitive) { }
            public void SetImportActionSensitivity(bool sensitive) { }
            public void SetActiveOnSensitivity(bool sensitive) { }
            public void SetTemplateSensitivity(bool sensitive) { }
            public void SetMarkInactiveSensitivity(bool sensitive) { }
            public void SetActiveOn(DateTime? activeOn) { }
            public void SetFont(string font, float emSize) { }
            public void SetPageSize(float pageWidth, float pageHeight) { }
            public void SetMarginSize(float topMargin, float leftMargin, float bottomMargin, float rightMargin) { }
            public void SetFieldEnabled(int index, bool enabled) { Rows[index].Enabled = enabled; }
            public void SetFieldLabel(int index, string label, string fieldId) { Rows[index].Label = label; }
            public void SetFieldLine(int index, int line) { Rows[index].Line = line; }
            public void SetFieldColumn(int index, int column) { Rows[index].Column = column; }
            public void Run() { }
            public void Close() { Closed = true; }
            public void ShowActiveOnRequiredErrorMessage() { Messages.Add("active on required"); }
            public void ShowReprintRequiredErrorMessage() { Messages.Add("reprint required"); }
            public bool VerifyMarkInactive(TemplateEntry entry) { return ConfirmMarkInactive; }
            public string PromptForFreeTextFieldLabel() { return FreeTextLabel; }
            public string SelectExportFile() { return ExportFile; }
            public string SelectImportFile() { return ImportFile; }

            /// <summary>
            /// Offers the names in turn until the callback accepts one, keeping each refusal.
            /// </summary>
            public string PromptForImportedTemplateName(string suggestedName, Func<string, ValidationResult> validationCb)
            {
                // Dequeue throws once the queue runs out, so a test whose names are all refused
                // fails instead of looping forever.
                while (true)
                {
                    var name = ImportNames.Dequeue();
                    var result = validationCb(name);
                    // ValidationResult is used directly as a condition here. Its Message is what
                    // gets recorded when a name is refused.
                    if (result)
                        return name;
                    Messages.Add(result.Message);
                }
            }
        }

        /// <summary>
        /// Keeps the last printable and template that the previewer showed, for the test to
        /// inspect.
        /// </summary>
        private class PreviewWindow : IPreviewView
        {
            public IPrintable Printable;
            public Template Template;

            public void ShowPreview(IPrintable printable, Template template)
            {
                Printable = printable;
                Template = template;
            }
        }

        /// <summary>
        /// Records every list call with the RPC name first and then its arguments, and answers with
        /// an empty string. The other calls throw, so a repository that used them would fail the
        /// test.
        /// </summary>
        private class RecordingSession : ICSS_Session
        {
            public List<object[]> Calls = new List<object[]>();

            public string CallRPCList(string rpc, params object[] args)
            {
                Calls.Add(new object[] { rpc }.Concat(args).ToArray());
                return "";
            }

            public string CallRPCStr(string rpc, params object[] args) { throw new NotSupportedException(); }
            public string CallRPCText(string rpc, params object[] args) { throw new NotSupportedException(); }
            public DateTime HostDateTime { get { return DateTime.Now; } }
            public bool TraceMode { get; set; }
            public object FindServiceByProgID(string progId) { throw new NotSupportedException(); }
            public object FindServiceByCLSID(Guid clsid) { throw new NotSupportedException(); }
            public void EventFireLocal(string name, string data) { }
            public int TraceBegin(string source, string title) { return 0; }
            public void TraceAdd(int handle, string text, bool header) { }
            public void TraceEnd(int handle) { }
        }

        private static TemplateXmlSerializer Serializer()
        {
            return new TemplateXmlSerializer(new TemplateToTemplateDtoMapper(), new TemplateDtoToTemplateMapper());
        }

        private static TemplateRepository Repository(ICSS_Session session)
        {
            return new TemplateRepository(session, Serializer(), new TargetToTemplateCodeMapper(), new FMDateTimeParser(), new FMDateTimeFormatter());
        }

        /// <summary>
        /// The editor as the component builds it, on a new session, with the template type of the
        /// target chosen.
        /// </summary>
        private static EditorDialog Editor(Target target, PreviewWindow preview = null)
        {
            var dialog = new EditorDialog();
            new TemplateEditorPresenter(dialog, new FieldRepository(), Serializer(), new TargetToTemplateTypeMapper(),
                Repository(new CSS_Server().Session), new Previewer(new SampleRepository(new FieldRepository()), preview ?? new PreviewWindow()));
            dialog.Observer.TemplateTypeSelected(dialog.Types.Single(t => t.Target == target));
            return dialog;
        }

        /// <summary>
        /// Reads a template back on a new session, so the tests see what was stored rather than
        /// what the presenter holds in memory.
        /// </summary>
        private static Template Stored(string name, Target target)
        {
            var repository = Repository(new CSS_Server().Session);
            return repository.Get(repository.GetAll(target).Single(e => e.Name == name));
        }

        [Fact]
        public void Editor_LoadsAStoredTemplate_AndItsEditsReachThePreviewWithTheSampleAndTheSavedXml()
        {
            using (var records = new RecordsFile())
            {
                var preview = new PreviewWindow();
                var dialog = Editor(Target.NrmPrescription, preview);
                Assert.Equal(new[] { "RX NON-C STANDARD" }, dialog.Entries.Select(e => e.Name));
                dialog.Observer.TemplateEntrySelected(dialog.Entries.Single());
                // Field indexes come from the field list that the presenter set, and they are used
                // for both the rows and the observer calls.
                var patient = dialog.Index("Patient");
                var dea = dialog.Index("DEA");
                Assert.Equal(new object[] { true, "Patient: ", 3, 1 }, new object[] { dialog.Rows[patient].Enabled, dialog.Rows[patient].Label, dialog.Rows[patient].Line, dialog.Rows[patient].Column });
                // The stored NRM template leaves DEA off, so enabling it later should fill in a
                // default label.
                Assert.False(dialog.Rows[dea].Enabled);

                dialog.Observer.FieldLineChanged(patient, 4, "Patient");
                dialog.Observer.FieldColumnChanged(patient, 20, "Patient");
                // Enabling DEA gives it the label "DEA schedule: ", checked after the preview.
                dialog.Observer.FieldEnabled(dea, "DEA");
                dialog.Observer.FieldLineChanged(dea, 11, "DEA");
                dialog.Observer.FieldColumnChanged(dea, 1, "DEA");
                dialog.Observer.LeftMarginChanged(2);
                dialog.Observer.FontChanged("DejaVu Sans Mono", 12);
                dialog.FreeTextLabel = "VOID AFTER 7 DAYS";
                dialog.Observer.AddFreeTextActivated();
                // The free-text field is appended last, with the id "FreeText(" + label + ")".
                // Only its line is set, so its column stays 0.
                dialog.Observer.FieldLineChanged(dialog.Fields.Count - 1, 12, "FreeText(VOID AFTER 7 DAYS)");
                // The preview gets the sample order's values together with the edited template.
                dialog.Observer.PreviewActivated();

                Assert.Equal("DEA schedule: ", dialog.Rows[dea].Label);
                Assert.Equal("DOE,JOHN Q", preview.Printable["Patient"].Text);
                Assert.Equal("6", preview.Printable["DEA"].Text);
                Assert.Contains(new FieldConfiguration("Patient") { Label = "Patient: ", Line = 4, Column = 20 }, preview.Template.Items);
                Assert.Contains(new FieldConfiguration("DEA") { Label = "DEA schedule: ", Line = 11, Column = 1 }, preview.Template.Items);
                Assert.Contains(new FieldConfiguration("FreeText(VOID AFTER 7 DAYS)") { Label = "VOID AFTER 7 DAYS", Line = 12, Column = 0 }, preview.Template.Items);

                // OK saves over the stored template and closes the dialog.
                dialog.Observer.OkActivated();

                Assert.True(dialog.Closed);
                var saved = records.Root.Element("templates").Elements("template").Single(t => (string)t.Attribute("name") == "RX NON-C STANDARD");
                // The saved record keeps its target and active-on value. The new left margin and
                // font appear in the template XML.
                Assert.Equal(new[] { "NRMPRESCRIPTION", "3260101", "2", "DejaVu Sans Mono", "12" }, new[] { (string)saved.Attribute("target"), (string)saved.Attribute("activeOn"),
                    saved.Element("Template").Element("PageMargins").Element("Left").Value, saved.Element("Template").Element("Font").Element("Name").Value, saved.Element("Template").Element("Font").Element("EmSize").Value });
                // Reading back through the repository gives the same fields that the preview
                // showed.
                Assert.Equal(preview.Template.Items, Stored("RX NON-C STANDARD", Target.NrmPrescription).Items);
            }
        }

        [Fact]
        public void Ok_RefusesANewTemplateWithoutActiveOnDate_AndACiiPrescriptionWithoutReprint()
        {
            using (var records = new RecordsFile())
            {
                var dialog = Editor(Target.CiiPrescription);
                // A new entry has no active-on date, so the first OK is refused for that.
                dialog.Observer.TemplateEntrySelected(TemplateEntry.CreateNew(Target.CiiPrescription, "RX CII TRIAL"));
                var rxNum = dialog.Index("RxNum");
                dialog.Observer.FieldEnabled(rxNum, "RxNum");

                dialog.Observer.OkActivated();
                // With the date set, the second OK is refused because a CII prescription needs the
                // REPRINT field.
                dialog.Observer.ActiveOnChanged(new DateTime(2026, 12, 18));
                dialog.Observer.OkActivated();

                Assert.Equal(new[] { "active on required", "reprint required" }, dialog.Messages);
                Assert.False(dialog.Closed);
                // Neither refusal stored anything.
                Assert.Equal(new[] { "RX CII STANDARD" }, Repository(new CSS_Server().Session).GetAll(Target.CiiPrescription).Select(e => e.Name));

                // With REPRINT enabled, OK passes both checks and saves.
                dialog.Observer.FieldEnabled(dialog.Index("REPRINT"), "REPRINT");
                dialog.Observer.OkActivated();

                Assert.True(dialog.Closed);
                var entry = Repository(new CSS_Server().Session).GetAll(Target.CiiPrescription).Single(e => e.Name == "RX CII TRIAL");
                Assert.Equal(new DateTime(2026, 12, 18), entry.ActiveOn);
                // Fields are stored in the order they were enabled.
                Assert.Equal(new[] { "RxNum", "REPRINT" }, Stored("RX CII TRIAL", Target.CiiPrescription).Items.Select(i => i.TemplateItemID));
            }
        }

        [Fact]
        public void Import_OfAnExportedTemplate_RefusesANameInUseAndSavesItUnderANewOne()
        {
            // A GUID makes the export file name unique, and the finally block deletes the file
            // even when an assertion fails.
            var file = Path.Combine(Path.GetTempPath(), "template-" + Guid.NewGuid() + ".xml");
            using (new RecordsFile())
            {
                try
                {
                    var dialog = Editor(Target.NrmOrderForSignature);
                    dialog.Observer.TemplateEntrySelected(dialog.Entries.Single());
                    dialog.ExportFile = file;
                    dialog.Observer.ExportActivated();
                    dialog.ImportFile = file;
                    // The first name differs only in case from the stored "OFS NON-C STANDARD" and
                    // is still refused, so the name check ignores case.
                    dialog.ImportNames = new Queue<string>(new[] { "ofs non-c standard", "OFS NON-C COPY" });

                    // The import adds and selects a new entry under the accepted name, which still
                    // needs an active-on date before OK saves it.
                    dialog.Observer.ImportActivated();
                    dialog.Observer.ActiveOnChanged(new DateTime(2026, 12, 18));
                    dialog.Observer.OkActivated();

                    Assert.Equal(new[] { "Template name already exists" }, dialog.Messages);
                    Assert.Equal("OFS NON-C COPY", dialog.Selected.Name);
                    // The imported template ends with the exported free-text field.
                    Assert.Equal("FreeText(Order For Signature)", dialog.Fields.Last().Id);
                    Assert.True(dialog.Closed);
                    // The copy stores the same fields as the template it was exported from.
                    Assert.Equal(Stored("OFS NON-C STANDARD", Target.NrmOrderForSignature).Items, Stored("OFS NON-C COPY", Target.NrmOrderForSignature).Items);
                }
                finally
                {
                    File.Delete(file);
                }
            }
        }

        [Fact]
        public void MarkInactive_WhenConfirmed_TakesTheTemplateOutOfTheList()
        {
            using (var records = new RecordsFile())
            {
                var dialog = Editor(Target.C35Prescription);
                dialog.Observer.TemplateEntrySelected(dialog.Entries.Single());

                // Not confirmed: the entry stays in the list.
                dialog.Observer.MarkInactiveActivated();
                Assert.Single(dialog.Entries);
                dialog.ConfirmMarkInactive = true;
                dialog.Observer.MarkInactiveActivated();

                // Confirmed: the entry leaves the list and the repository stops returning it.
                Assert.Empty(dialog.Entries);
                Assert.Empty(Repository(new CSS_Server().Session).GetAll(Target.C35Prescription));
                // The record itself is kept and gets an inactiveOn attribute instead of being
                // deleted.
                Assert.NotNull(records.Root.Element("templates").Elements("template").Single(t => (string)t.Attribute("name") == "RX C35 STANDARD").Attribute("inactiveOn"));
            }
        }

        [Fact]
        public void TemplateRepository_StoresNameLineCountFieldsAndNumberedLines_AndRetiresWithNameAndZero()
        {
            var session = new RecordingSession();
            var template = new Template { PageWidth = 8.5f, PageHeight = 11 };
            template.UpdateFont("Courier New", 10);
            template.AddItemConfiguration(new FieldConfiguration("REPRINT") { Label = "Reprint: ", Line = 12, Column = 1 });
            var entry = TemplateEntry.CreateNew(Target.CiiPrescription, "RX CII TRIAL");
            entry.ActiveOn = new DateTime(2026, 12, 18, 14, 30, 0);

            Repository(session).Save(entry, template);
            Repository(session).MarkInactive(entry);

            // The save call's arguments are the RPC name, the template name, the line count, the
            // header array and the line array.
            var save = session.Calls[0];
            var lines = (string[])save[4];
            Assert.Equal(new object[] { "BEHORXFM SETTEMPL", "RX CII TRIAL", lines.Length }, save.Take(3));
            // Each header is a field number and a value separated by \x01: .02 holds the target
            // code, and .03 holds the active-on value in FileMan form, date before the dot and
            // time after it.
            Assert.Equal(new[] { ".02\x01" + "CIIPRESCRIPTION", ".03\x01" + "3261218.143" }, (string[])save[3]);
            // Each XML line is prefixed with its 1-based number and \x01, so the prefixes read
            // "1\x01", "2\x01" and so on.
            Assert.Equal(Enumerable.Range(1, lines.Length).Select(i => i + "\x01"), lines.Select(l => l.Substring(0, l.IndexOf('\x01') + 1)));
            // Stripping the prefixes and joining the lines with "\n" gives XML that reads back to
            // the same fields.
            Assert.Equal(template.Items, Serializer().Deserialize(string.Join("\n", lines.Select(l => l.Substring(l.IndexOf('\x01') + 1)))).Items);
            // Marking inactive calls the same RPC with the name and a line count of 0, and sends
            // no lines.
            Assert.Equal(new object[] { "BEHORXFM SETTEMPL", "RX CII TRIAL", 0 }, session.Calls[1]);
        }

        [Fact]
        public void TemplateRepository_ReadsAStoredMessageIdFieldAsRxRefWithItsId()
        {
            using (var records = new RecordsFile())
            {
                // A template stored with a MessageId field, which the repository must read in its
                // newer form.
                records.Edit(root => root.Element("templates").Add(XElement.Parse(
                    "<template name=\"RX OLD\" target=\"NRMPRESCRIPTION\" activeOn=\"3250101\"><Template><Fields>"
                    + "<Field><Id>MessageId</Id><Label>Message Id: </Label><Line>2</Line><Column>5</Column></Field>"
                    + "</Fields></Template></template>")));

                // Both the id and the label become "Rx Ref#", while the line and column are kept.
                Assert.Equal(new FieldConfiguration("Rx Ref#") { Label = "Rx Ref#: ", Line = 2, Column = 5 }, Stored("RX OLD", Target.NrmPrescription).Items.Single());
            }
        }
    }
}
