/*
 * Batch printing and the printer preferences on the stand-in session, with the component's own
 * presenters, repositories, entity loaders and authorization; only the two dialogs, which wait for
 * a person, are doubles that act as the user, and batch printing records its commands instead of
 * printing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using CIA_CSS;
using CSS_User;
using EvneZo;
using EvneZo.Authorization.VC;
using EvneZo.Parameters;
using EvneZo.Parameters.VC;
using EvneZo.Printing;
using EvneZo.Printing.Swf;
using EvneZo.Printing.VC;
using EvneZo.Templates;
using EvneZo.Templates.VC;
using Medsphere.FMDateTime.VC;
using Medsphere.LongList;
using Xunit;

namespace Tests.EvneZo
{
    /// <summary>
    /// Each test starts a RecordsFile, optionally signed in as a given user, and a CSS_Server
    /// session over it. The helpers below build fresh repositories on that session, so a repository
    /// made after a dialog closes reads what the dialog's presenter wrote.
    /// </summary>
    public class PreferencesTests
    {
        /// <summary>
        /// Printer is a value type here (it is used as Printer?), so these are compared by value
        /// with printers read back from the records. PDF is already stored as the system printer
        /// for Non-CII prescriptions; LAB is only ever chosen by the tests.
        /// </summary>
        private static readonly Printer Pdf = new Printer("PDF", "PDF");
        private static readonly Printer Lab = new Printer("LAB", "LAB");

        /// <summary>
        /// Acts as the user: Run calls the script in User, so the script runs inside
        /// presenter.Execute, by which time Observer and Items must already be set. The script
        /// changes rows through the Items array and the presenter's printing reflects those
        /// changes. Notices counts each ShowSelectionsRequired.
        /// </summary>
        private class BatchDialog : IBatchPrintDialog
        {
            public IBatchPrintDialogObserver Observer { get; private set; }
            public BatchPrintItem[] Items { get; private set; }
            public int Notices { get; private set; }
            public Action User { get; set; }

            public void Run() { User(); }
            public void Close() { }
            public void SetObserver(IBatchPrintDialogObserver observer) { Observer = observer; }
            public void ShowSelectionsRequired() { Notices++; }
            public void SetItems(IEnumerable<BatchPrintItem> items, IEnumerable<Printer> printers) { Items = items.ToArray(); }
            public void SetMultiplePerPage(bool multiplePerPage) { }
        }

        private class RecordingPrintService : IPrintService
        {
            public List<PrintCommand> Commands { get; } = new List<PrintCommand>();

            /// <summary>
            /// Records the command and calls its PrintedCallback at once, so whatever the presenter
            /// hangs on that callback has run before Execute returns.
            /// </summary>
            public void Execute(PrintCommand command)
            {
                Commands.Add(command);
                command.PrintedCallback();
            }
        }

        /// <summary>
        /// Run hands the script the observer the presenter registered. The setters keep the levels,
        /// printer and prompt the presenter shows. ConfirmOkToClearPrinter answers from Answers in
        /// queue order and counts each question, so asking with an empty queue throws from Dequeue.
        /// </summary>
        private class PreferencesDialog : IPrinterPreferencesDialog
        {
            public IPrinterPreferencesDialogObserver Observer { get; private set; }
            public ParameterLevel[] OrderLevels { get; private set; }
            public ParameterLevel[] PromptLevels { get; private set; }
            public Printer? Printer { get; private set; }
            public bool? Prompt { get; private set; }
            public bool Closed { get; private set; }
            public Queue<bool> Answers { get; } = new Queue<bool>();
            public int Questions { get; private set; }
            public Action<IPrinterPreferencesDialogObserver> User { get; set; }

            public void Run() { User(Observer); }
            public void Close() { Closed = true; }
            public bool ConfirmOkToClearPrinter() { Questions++; return Answers.Dequeue(); }
            public void SetObserver(IPrinterPreferencesDialogObserver observer) { Observer = observer; }
            public void SetDefaultOrderPrinterSensitivity(bool sensitive) { }
            public void SetOrderPrinterTargetSensitivity(bool sensitive) { }
            public void SetOrderPrinterSensitivity(bool sensitive) { }
            public void SetOrderPrinterTemplateTypes(IEnumerable<TemplateType> templateTypes) { }
            public void SetOrderPrinterLevels(IEnumerable<ParameterLevel> levels) { OrderLevels = levels.ToArray(); }
            public void SetDefaultOrderPrinter(Printer? printer) { Printer = printer; }
            public void SetPrintPromptLevels(IEnumerable<ParameterLevel> levels) { PromptLevels = levels.ToArray(); }
            public void SetPrintPromptSensitivity(bool sensitive) { }
            public void SetPrintPrompt(bool? prompt) { Prompt = prompt; }
        }

        /// <summary>
        /// The XML is built by concatenation, so label and dea must hold no XML markup characters.
        /// The Drug element becomes the printable's label, and the DEA text is what IsCii
        /// classifies: among the orders below, only "2N" comes out as CII.
        /// </summary>
        private static IPrintable Order(string label, string dea)
        {
            var document = new XmlDocument();
            document.LoadXml("<Order><RxNum>1</RxNum><DEA>" + dea + "</DEA><Drug>" + label + "</Drug></Order>");
            return new XmlNodePrintable(document.DocumentElement, "Drug");
        }

        /// <summary>
        /// Each call makes a new repository over the given session. Values are keyed by Target
        /// through the mapper, and the tests read them back with Get at a level and target.
        /// </summary>
        private static ParameterSettingRepository<DefaultPrinterParameter, Target> Printers(ICSS_Session session)
        {
            return new ParameterSettingRepository<DefaultPrinterParameter, Target>(session, "BEHORXF DEFAULT PRINTER",
                new PrinterParameterSerializer<DefaultPrinterParameter>(), new TargetToDefaultPrinterInstanceMapper());
        }

        /// <summary>
        /// The prompt parameter has no target, only one value per level.
        /// </summary>
        private static ParameterSettingRepository<PrintPromptParameter> Prompts(ICSS_Session session)
        {
            return new ParameterSettingRepository<PrintPromptParameter>(session, "BEHORXF PRINT PROMPT", new PrintPromptParameterSerializer());
        }

        /// <summary>
        /// The CSS_User service from the session decides, through AuthorizationService, which
        /// levels the dialog offers. The tests assert right after this returns, so they rely on
        /// Execute finishing the dialog's Run, and with it the script, first.
        /// </summary>
        private static void RunPreferences(ICSS_Session session, PreferencesDialog dialog)
        {
            new PrinterPreferencesPresenter(dialog, new TargetToTemplateTypeMapper(), Printers(session), Prompts(session),
                new AuthorizationService((ICSS_User)session.FindServiceByProgID("CSS_User.User"))).Execute();
        }

        [Fact]
        public void BatchPrintOk_NeedsBothChoicesOnEveryRow_ThenSendsOneCommandPerPrinterAndTarget()
        {
            using (new RecordsFile())
            {
                var session = new CSS_Server().Session;
                var codes = new TargetToTemplateCodeMapper();
                var templates = new TemplateRepository(session,
                    new TemplateXmlSerializer(new TemplateToTemplateDtoMapper(), new TemplateDtoToTemplateMapper()),
                    codes, new FMDateTimeParser(), new FMDateTimeFormatter());
                // One default-template repository per target, each its own parameter whose name
                // ends in the code that TargetToTemplateCodeMapper gives for the target. Only the
                // two targets the orders use are covered.
                var defaultTemplates = new CompositeParameterSettingRepository<DefaultTemplateEntryParameter, Target>(
                    new[] { Target.NrmPrescription, Target.CiiPrescription }.ToDictionary(t => t, t => (IParameterSettingRepository<DefaultTemplateEntryParameter>)
                        new ParameterSettingRepository<DefaultTemplateEntryParameter>(session, "BEHORXF DEFAULT TEMPLATE " + codes.Map(t), new DefaultTemplateEntryParameterSerializer())));
                var dialog = new BatchDialog();
                var printService = new RecordingPrintService();
                var printed = new List<string>();
                var presenter = new BatchPrintDialogPresenter(dialog, session, printService, new PrinterRepository(session), templates,
                    Printers(session), defaultTemplates, Prompts(session),
                    new ParameterSettingRepository<MultiplePerPageParameter>(session, "BEHORXF MULTIPLE PER PAGE", new MultiplePerPageParameterSerializer()));
                dialog.User = () =>
                {
                    // The stored defaults: each row's template, and the PDF printer for Non-CII only.
                    Assert.Equal(new[] { "RX NON-C STANDARD", "RX CII STANDARD", "RX NON-C STANDARD", "RX NON-C STANDARD" }, dialog.Items.Select(i => i.SelectedTemplate.Name));
                    // Row 1, the CII order, starts with no printer, because no default printer is
                    // stored for CII.
                    Assert.Equal(new Printer?[] { Pdf, null, Pdf, Pdf }, dialog.Items.Select(i => i.SelectedPrinter));
                    // The first OK has row 1 still without a printer, so the presenter shows the
                    // selections notice and prints nothing.
                    dialog.Observer.OkActivated();
                    Assert.Empty(printService.Commands);
                    // Rows 1 and 3 are then sent to LAB, and multiple per page is switched on
                    // before the second OK.
                    dialog.Items[1].SelectedPrinter = Lab;
                    dialog.Items[3].SelectedPrinter = Lab;
                    dialog.Observer.OnMultiplePerPageChanged(true);
                    dialog.Observer.OkActivated();
                };

                // Each order's target is chosen by IsCii; the lambda records every group the
                // presenter reports as the printer name and its labels.
                presenter.Execute(new[] { Order("AMOXICILLIN", "6"), Order("OXYCODONE", "2N"), Order("LISINOPRIL", "6"), Order("ZOLPIDEM", "4") }
                    .Select(o => global::EvneZo.Tuple.Create(o, o.IsCii() ? Target.CiiPrescription : Target.NrmPrescription)),
                    (printer, items) => printed.Add(printer.Name + ": " + string.Join(", ", items.Select(i => i.Item.Label))));

                Assert.Equal(1, dialog.Notices);
                // Grouping is by printer and target. AMOXICILLIN and LISINOPRIL share PDF and
                // NrmPrescription, while OXYCODONE and ZOLPIDEM share LAB but not a target, so LAB
                // gets two entries.
                Assert.Equal(new[] { "PDF: AMOXICILLIN, LISINOPRIL", "LAB: OXYCODONE", "LAB: ZOLPIDEM" }, printed);
                // Each command holds items of a single target (Distinct().Single() would throw
                // otherwise) and carries the multiple-per-page choice.
                Assert.Equal(new[] { "PDF NrmPrescription True", "LAB CiiPrescription True", "LAB NrmPrescription True" },
                    printService.Commands.Select(c => c.Printer.Name + " " + c.Items.Select(i => i.Target).Distinct().Single() + " " + c.MultiplePerPage));
                // Every printed item has a template, taken from the defaults checked at the start
                // of the script.
                Assert.All(printService.Commands.SelectMany(c => c.Items), i => Assert.NotNull(i.Template));
            }
        }

        /// <summary>
        /// User 101 is offered Location for the printer but not for the prompt; user 105 is offered
        /// only CurrentUser for both.
        /// </summary>
        [Theory]
        [InlineData("101", new[] { ParameterLevel.System, ParameterLevel.Division, ParameterLevel.Location, ParameterLevel.CurrentUser },
            new[] { ParameterLevel.System, ParameterLevel.Division, ParameterLevel.CurrentUser })]
        [InlineData("105", new[] { ParameterLevel.CurrentUser }, new[] { ParameterLevel.CurrentUser })]
        public void Preferences_OfferTheLevelsThatThePrintKeyAllows(string user, ParameterLevel[] printerLevels, ParameterLevel[] promptLevels)
        {
            using (new RecordsFile(user))
            {
                // Cancels at once. The levels checked are the ones the presenter offered, and
                // Cancel still closes the dialog.
                var dialog = new PreferencesDialog { User = observer => observer.CancelActivated() };

                RunPreferences(new CSS_Server().Session, dialog);

                Assert.Equal(printerLevels, dialog.OrderLevels);
                Assert.Equal(promptLevels, dialog.PromptLevels);
                Assert.True(dialog.Closed);
            }
        }

        [Fact]
        public void Preferences_SaveThePromptAndATemplateTypesPrinterAtTheChosenTargets_ShowThemAgainAndApplyToTheirUsers()
        {
            using (var records = new RecordsFile("101"))
            {
                var session = new CSS_Server().Session;
                // Going forward from "medi", the first location is MEDICINE CLINIC, id 13, as the
                // loader test lists.
                var location = new ParameterEntityRepository(session).GetLoader(ParameterLevel.Location)("medi", Direction.Forward).First();
                var medicineClinic = ParameterTarget.CreateWithEntity(ParameterLevel.Location, new ParameterEntity(location.Id, location.Text));
                var cii = new TargetToTemplateTypeMapper().Map(Target.CiiPrescription);
                var dialog = new PreferencesDialog
                {
                    User = observer =>
                    {
                        // The script acts in a user's order: prompt level and value, then printer
                        // target, template type and printer, then OK.
                        observer.PrintPromptLevelSelected(ParameterLevel.Division);
                        observer.PrintPromptChanged(false);
                        observer.OrderPrinterTargetSelected(medicineClinic);
                        observer.OrderPrinterTemplateTypeSelected(cii);
                        observer.OrderPrinterSelected(Pdf);
                        observer.OkActivated();
                    }
                };

                RunPreferences(session, dialog);

                Assert.True(dialog.Closed);
                // Nothing was being cleared, so no question was asked.
                Assert.Equal(0, dialog.Questions);
                // The first four parameter elements are skipped, and the two saved here follow
                // them. Each is shown as name, entity, instance and value joined by spaces, so the
                // double space is an empty instance: entity DIV.`1 with value 0, and LOC.`13 with
                // value PDF.
                Assert.Equal(new[] { "BEHORXF PRINT PROMPT DIV.`1  0", "BEHORXF DEFAULT PRINTER LOC.`13  PDF" }, records.Root.Element("parameters").Elements().Skip(4)
                    .Select(p => string.Join(" ", (string)p.Attribute("name"), (string)p.Attribute("entity"), (string)p.Attribute("instance"), (string)p.Attribute("value"))));
                // Fresh repositories reading at ParameterLevel.All for the signed-in user 101 now
                // get prompt false and PDF for CII.
                Assert.False(Prompts(session).Get(ParameterLevel.All).Prompt);
                Assert.Equal(Pdf, Printers(session).Get(ParameterLevel.All, Target.CiiPrescription).Printer);

                // A second dialog selects the same level, target and type, sees the saved values,
                // then cancels so nothing more is written.
                var again = new PreferencesDialog
                {
                    User = observer =>
                    {
                        observer.PrintPromptLevelSelected(ParameterLevel.Division);
                        observer.OrderPrinterTargetSelected(medicineClinic);
                        observer.OrderPrinterTemplateTypeSelected(cii);
                        observer.CancelActivated();
                    }
                };
                RunPreferences(session, again);
                // The nullable prompt must be exactly false; null would fail.
                Assert.Equal(false, again.Prompt);
                Assert.Equal(Pdf, again.Printer);
            }
        }

        [Fact]
        public void Preferences_AskBeforeClearingAPrinter_AndSaveNoPrinterUntilATemplateTypeIsChosen()
        {
            using (var records = new RecordsFile("101"))
            {
                var session = new CSS_Server().Session;
                var nrm = new TargetToTemplateTypeMapper().Map(Target.NrmPrescription);
                var dialog = new PreferencesDialog();
                dialog.User = observer =>
                {
                    // A level alone: nothing to save for the printer section.
                    observer.OrderPrinterTargetSelected(ParameterLevel.System);
                    // Apply with only a level chosen writes nothing.
                    observer.ApplyActivated();
                    // The stored system printer of Non-CII prescriptions, then no printer.
                    observer.OrderPrinterTemplateTypeSelected(nrm);
                    // Choosing the type shows the stored system printer, PDF, before it is
                    // unselected.
                    Assert.Equal(Pdf, dialog.Printer);
                    observer.OrderPrinterUnselected();
                    observer.OkActivated();
                    // The first OK neither closes the dialog nor saves, so PDF is still stored.
                    Assert.False(dialog.Closed);
                    Assert.Equal(Pdf, Printers(session).Get(ParameterLevel.System, Target.NrmPrescription).Printer);
                    // The second OK closes the dialog and clears the printer.
                    observer.OkActivated();
                };
                // Answers are used in queue order, and three questions are expected; a fourth
                // would dequeue from the empty queue and throw.
                dialog.Answers.Enqueue(true);
                dialog.Answers.Enqueue(false);
                dialog.Answers.Enqueue(true);

                RunPreferences(session, dialog);

                Assert.Equal(3, dialog.Questions);
                Assert.True(dialog.Closed);
                Assert.Null(Printers(session).Get(ParameterLevel.System, Target.NrmPrescription).Printer);
                // Clearing removes the parameter element altogether instead of storing an empty
                // value.
                Assert.DoesNotContain(records.Root.Element("parameters").Elements(), p => (string)p.Attribute("name") == "BEHORXF DEFAULT PRINTER");
            }
        }

        [Fact]
        public void EntityLoaders_ListLocationsAroundTheStartTextAndTheDivisionsOnce()
        {
            using (new RecordsFile())
            {
                var entities = new ParameterEntityRepository(new CSS_Server().Session);
                var locations = entities.GetLoader(ParameterLevel.Location);
                var divisions = entities.GetLoader(ParameterLevel.Division);

                // Going forward from "me" lists entries from that point on, not only those that
                // start with it: PHARMACY OUTPATIENT and SURGERY WARD follow the two ME entries.
                Assert.Equal(new[] { "13^MEDICINE CLINIC", "14^MENTAL HEALTH CLINIC", "15^PHARMACY OUTPATIENT", "16^SURGERY WARD" },
                    locations("me", Direction.Forward).Select(i => i.Id + "^" + i.Text));
                // Going in reverse lists the entries before "me", here in ascending order.
                Assert.Equal(new[] { "CARDIOLOGY CLINIC", "EMERGENCY DEPARTMENT" }, locations("me", Direction.Reverse).Select(i => i.Text));
                // Forward from empty text returns both divisions. Reverse from empty text returns
                // nothing, and so does forward from MAIN, even though MAIN HOSPITAL would match
                // it.
                Assert.Equal(new[] { "1^MAIN HOSPITAL", "2^NORTH CLINIC" }, divisions("", Direction.Forward).Select(i => i.Id + "^" + i.Text));
                Assert.Empty(divisions("", Direction.Reverse));
                Assert.Empty(divisions("MAIN", Direction.Forward));
                // The System level has no entities to pick, so it gets no loader.
                Assert.Null(entities.GetLoader(ParameterLevel.System));
            }
        }
    }
}
