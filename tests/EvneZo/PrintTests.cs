/*
 * The printing component's print job on the stand-in session and the PDF printer queue (CUPS with
 * cups-pdf, as .ci/run sets it up): the start class printing without its dialog, and the print
 * service with the real renderer, repositories and print log; only the reason dialog and the
 * message box, which wait for a person, are answered by doubles.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using CIA_CSS;
using EvneZo;
using EvneZo.Messages;
using EvneZo.Printing;
using EvneZo.Templates;
using EvneZo.Templates.VC;
using EvneZo.VC;
using Medsphere.FMDateTime.VC;
using Xunit;

namespace Tests.EvneZo
{
    /// <summary>
    /// Each test builds its records with RecordsFile, prints or renders, and then checks three
    /// things: the string result, the print log entries in the records file, and the words that
    /// pdftotext finds in the PDFs the queue writes.
    /// </summary>
    public class PrintTests
    {
        /// <summary>
        /// Order fixtures. The tests expect this one to print with log action 0. Oxycodone's DEA 2N
        /// makes it a CII order whose PDF must show "2N". Lisinopril's NeedsReason makes the reason
        /// dialog run, and the test expects action 2. Diazepam's DEA 4 is the order that the C35
        /// test uses.
        /// </summary>
        private const string Amoxicillin = "<Order><OrderID>1001</OrderID><RxNum>500101</RxNum><Patient>DOE,JOHN Q</Patient>"
            + "<Drug>AMOXICILLIN 500MG CAP</Drug><DEA>6</DEA></Order>";
        private const string Oxycodone = "<Order><OrderID>1002</OrderID><RxNum>500102</RxNum><Patient>ROE,JANE</Patient>"
            + "<Drug>OXYCODONE 5MG TAB</Drug><DEA>2N</DEA></Order>";
        private const string Lisinopril = "<Order><OrderID>1003</OrderID><RxNum>500103</RxNum><Patient>POE,EDGAR</Patient>"
            + "<Drug>LISINOPRIL 10MG TAB</Drug><NeedsReason>True</NeedsReason></Order>";
        private const string Diazepam = "<Order><OrderID>1004</OrderID><RxNum>500104</RxNum><Patient>DOE,JOHN Q</Patient>"
            + "<Drug>DIAZEPAM 5MG TAB</Drug><DEA>4</DEA></Order>";

        /// <summary>
        /// PrintedPdfs watches this folder for files that appear after the print starts.
        /// </summary>
        private static readonly string PdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        /// <summary>
        /// Wraps the order's root element. The "Drug" element's text is the one that turns up
        /// before the "^" in the component's result lines.
        /// </summary>
        private static IPrintable Order(string xml)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            return new XmlNodePrintable(document.DocumentElement, "Drug");
        }

        /// <summary>
        /// The setting that turns the print prompt off for everyone.
        /// </summary>
        private static XElement PromptOff()
        {
            // The parameter is stored at entity SYS with value "0". The prompt serializer reads
            // "0" as false.
            return new XElement("parameter", new XAttribute("name", "BEHORXF PRINT PROMPT"), new XAttribute("entity", "SYS"), new XAttribute("value", "0"));
        }

        /// <summary>
        /// A records file with no printlog element gives an empty array, so Assert.Empty and Equal
        /// still work before anything is logged.
        /// </summary>
        private static XElement[] Logged(RecordsFile records)
        {
            // Each print element carries the order, printer, action and comment attributes that
            // the tests join and compare.
            return records.Root.Element("printlog")?.Elements("print").ToArray() ?? new XElement[0];
        }

        /// <summary>
        /// Reads the stored template through the real repository. Single throws unless exactly one
        /// NRM prescription entry is stored, so the tests fail loudly if the seed records change.
        /// </summary>
        private static Template NrmTemplate(ICSS_Session session)
        {
            var repository = new TemplateRepository(session,
                new TemplateXmlSerializer(new TemplateToTemplateDtoMapper(), new TemplateDtoToTemplateMapper()),
                new TargetToTemplateCodeMapper(), new FMDateTimeParser(), new FMDateTimeFormatter());
            return repository.Get(repository.GetAll(Target.NrmPrescription).Single());
        }

        /// <summary>
        /// Runs the print and waits for that many new PDFs from the queue; gives each one's pages,
        /// each page's words with their left and top edges in points (pdftotext -bbox).
        /// </summary>
        private static List<List<(string Text, double X, double Y)>>[] PrintedPdfs(int count, Action print)
        {
            // The snapshot taken before printing makes older PDFs in the folder invisible to the
            // count.
            var before = Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder) : new string[0];
            print();
            // The sleep sits in the loop's step, so the first look happens straight after print().
            // The loop waits at most 120 × 500 ms, about a minute, before it throws.
            for (var wait = 0; wait < 120; wait++, Thread.Sleep(500))
            {
                // Sorting by file name gives a stable order, although callers do not rely on it:
                // they search the PDFs with Contains.
                var pdfs = (Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder) : new string[0]).Except(before).OrderBy(f => f).ToArray();
                var texts = pdfs.Select(BoundingBoxes).ToArray();
                // A PDF that pdftotext cannot read yet, for example one still being written, gives
                // null and keeps the loop waiting. So does a count that is too low or too high.
                if (pdfs.Length == count && texts.All(t => t != null))
                    return texts.Select(text => Regex.Split(text, "<page ").Skip(1).Select(page =>
                        Regex.Matches(page, "<word xMin=\"([0-9.]+)\" yMin=\"([0-9.]+)\"[^>]*>([^<]*)</word>").Cast<Match>()
                            .Select(m => (m.Groups[3].Value, Double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), Double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture)))
                            .ToList()).ToList()).ToArray();
            }
            throw new TimeoutException("The PDF queue wrote no PDF in time.");
        }

        private static string BoundingBoxes(string pdf)
        {
            // The "-" argument makes pdftotext write the bbox HTML to standard output instead of
            // to a file.
            using (var process = Process.Start(new ProcessStartInfo("pdftotext", "-bbox \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                // The output is read to the end before WaitForExit. If the order were reversed, a
                // large output could fill the pipe and leave both processes waiting.
                var text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // A nonzero exit code turns into null, which PrintedPdfs treats as not ready.
                return process.ExitCode == 0 ? text : null;
            }
        }

        /// <summary>
        /// Returns the first word with exactly this text. First throws if the page lacks it, which
        /// fails the test.
        /// </summary>
        private static (double X, double Y) Place(List<(string Text, double X, double Y)> page, string word)
        {
            var found = page.First(w => w.Text == word);
            return (found.X, found.Y);
        }

        /// <summary>
        /// Answers the print reason chooser the way the presenter expects a person to. The same
        /// instance is handed out for every run, so Runs counts across all Execute calls on one
        /// service.
        /// </summary>
        private class ReasonDialog : IPrintReasonChooserDialog
        {
            private IPrintReasonChooserDialogObserver _observer;
            /// <summary>
            /// Kept from SetReasons so that Run can pick the reason with the Answer id.
            /// </summary>
            private List<PrintReasonItem> _reasons;

            /// <summary>
            /// The id of the reason that "the user" picks, or null to cancel.
            /// </summary>
            public string Answer { get; set; }

            /// <summary>
            /// Lets tests check how often the reason was asked. The print test expects one run for
            /// a whole command.
            /// </summary>
            public int Runs { get; private set; }

            public void Run()
            {
                Runs++;
                // A null Answer cancels. The refusal test relies on this to expect no print and no
                // log entry.
                if (Answer == null)
                {
                    _observer.CancelActivated();
                    return;
                }
                // Single throws when no reason or several reasons have the id, so a wrong Answer
                // fails loudly.
                _observer.ReasonSelected(_reasons.Single(r => r.Id == Answer));
                // This comment text reappears in the log after the chosen reason's text: reason
                // "5" logs as "Pt: Rx lost: dropped in the rain".
                _observer.CommentsChanged("dropped in the rain");
                _observer.OkActivated();
            }

            public void Close() { }

            public void SetObserver(IPrintReasonChooserDialogObserver observer) { _observer = observer; }

            public void SetReasons(IEnumerable<PrintReasonItem> reasons) { _reasons = reasons.ToList(); }

            public void SetOkSensitivity(bool sensitive) { }
        }

        /// <summary>
        /// Keeps only the message text and drops the title, so tests compare bare messages.
        /// </summary>
        private class Messages : IMessageService
        {
            public List<string> Shown { get; } = new List<string>();

            public void ShowMessage(string title, string message) { Shown.Add(message); }
        }

        /// <summary>
        /// Builds the print service with the real mapper, validator, reason repository, print log
        /// and status service. Only the dialog factory and the message box are replaced.
        /// </summary>
        private static PrintService Service(ICSS_Session session, ReasonDialog reasonDialog, Messages messages)
        {
            // The factory lambda returns the same ReasonDialog every time it is called.
            return new PrintService(new PrintCommandToPrintDocumentMapper(), new PrintCommandValidator(), messages,
                () => reasonDialog, new BasicPrintReasonRepository(), new RxPrintLog(session), new StatusService(session));
        }

        [Fact]
        public void PrintComponent_WithThePromptOffAndDefaultsStored_PrintsEachGroupWithoutTheDialog()
        {
            // Without the queue the dialog would warn in a message box that nobody answers.
            Assert.Contains("PDF", PrinterSettings.InstalledPrinters.Cast<string>());
            using (var records = new RecordsFile())
            {
                // Adds the prompt-off setting. The stored defaults that the test name mentions
                // must already be in the records, because nothing else is added.
                records.Edit(root => root.Element("parameters").Add(PromptOff()));
                string result = null;

                // Two orders with different targets make two groups, so two PDFs are awaited.
                var pdfs = PrintedPdfs(2, () => result = new PrintComponent().Print("<Orders>" + Amoxicillin + Oxycodone + "</Orders>"));

                // Each group reports "drug^printer", and the lines are joined with CRLF in input
                // order.
                Assert.Equal("AMOXICILLIN 500MG CAP^PDF\r\nOXYCODONE 5MG TAB^PDF", result);
                Assert.Equal(new[] { "1001^0", "1002^0" }, Logged(records).Select(l => (string)l.Attribute("order") + "^" + (string)l.Attribute("action")));
                // pdf.Single() also asserts that each PDF has exactly one page.
                Assert.Contains(pdfs, pdf => pdf.Single().Any(w => w.Text == "AMOXICILLIN"));
                Assert.Contains(pdfs, pdf => pdf.Single().Any(w => w.Text == "OXYCODONE") && pdf.Single().Any(w => w.Text == "2N"));
            }
        }

        [Fact]
        public void PrintComponent_WithThePromptOffAndNoC35Template_PrintsOtherOrders_AndShowsTheDialogForAC35Order()
        {
            Assert.Contains("PDF", PrinterSettings.InstalledPrinters.Cast<string>());
            using (var records = new RecordsFile())
            {
                records.Edit(root =>
                {
                    root.Element("parameters").Add(PromptOff());
                    // Removing the C35 template leaves a C35 order with no template to print with.
                    root.Element("templates").Elements("template").Single(t => (string)t.Attribute("name") == "RX C35 STANDARD").Remove();
                });
                var component = new PrintComponent();
                string result = null;

                // Printing the amoxicillin order first, with the same component, shows that the
                // missing C35 template does not stop other orders.
                PrintedPdfs(1, () => result = component.Print("<Orders>" + Amoxicillin + "</Orders>"));
                Assert.Equal("AMOXICILLIN 500MG CAP^PDF", result);

                // No template for a C35 order: the dialog is shown (and closed here unanswered).
                var shown = new List<string>();
                // A WinForms timer ticks only through a message loop. The modal dialog that Print
                // opens supplies that loop, and every 300 ms the tick closes whatever forms are
                // open.
                using (var timer = new System.Windows.Forms.Timer { Interval = 300 })
                {
                    timer.Tick += (s, e) =>
                    {
                        // The forms are copied to an array first because closing a form changes
                        // OpenForms while it is being enumerated.
                        foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray())
                        {
                            shown.Add(form.GetType().Name);
                            form.Close();
                        }
                    };
                    timer.Start();
                    // A dialog closed unanswered makes Print return an empty string and print
                    // nothing.
                    Assert.Equal("", component.Print("<Orders>" + Diazepam + "</Orders>"));
                }
                Assert.Equal(new[] { "CustomPrintDialog" }, shown);
                // Only the earlier amoxicillin order reaches the log. The C35 order leaves no
                // entry.
                Assert.Equal(new[] { "1001" }, Logged(records).Select(l => (string)l.Attribute("order")));
            }
        }

        [Fact]
        public void PrintComponent_BatchPrintWithThePromptOffAndEveryRowsDefaultsStored_PrintsEachTargetWithoutTheDialog()
        {
            Assert.Contains("PDF", PrinterSettings.InstalledPrinters.Cast<string>());
            using (var records = new RecordsFile())
            {
                // The CII default printer (no instance) is stored for the division the first seed
                // user works in; the prompt is off for everyone.
                records.Edit(root => root.Element("parameters").Add(
                    PromptOff(),
                    new XElement("parameter", new XAttribute("name", "BEHORXF DEFAULT PRINTER"), new XAttribute("entity", "DIV.`1"), new XAttribute("value", "PDF"))));
                string result = null;

                // Batch print keeps the input order. Oxycodone goes first here, and both the
                // result and the log follow that order.
                var pdfs = PrintedPdfs(2, () => result = new PrintComponent().BatchPrint("<Orders>" + Oxycodone + Amoxicillin + "</Orders>"));

                Assert.Equal("OXYCODONE 5MG TAB^PDF\r\nAMOXICILLIN 500MG CAP^PDF", result);
                // Only the order attribute is compared here, not the action.
                Assert.Equal(new[] { "1002", "1001" }, Logged(records).Select(l => (string)l.Attribute("order")));
                Assert.Contains(pdfs, pdf => pdf.Single().Any(w => w.Text == "OXYCODONE") && pdf.Single().Any(w => w.Text == "2N"));
                Assert.Contains(pdfs, pdf => pdf.Single().Any(w => w.Text == "AMOXICILLIN"));
            }
        }

        [Fact]
        public void Print_PutsEachOrdersFieldsAtTheirTemplatePlaces_AsksTheReasonOnceAndLogsEachOrder()
        {
            using (var records = new RecordsFile())
            {
                var session = new CSS_Server().Session;
                // Both orders are printed with the same NRM template, so their fields land at the
                // same places on their pages.
                var template = NrmTemplate(session);
                var reasonDialog = new ReasonDialog { Answer = "5" };
                var printed = 0;
                // One command holds both orders. The callback counts how often the service reports
                // the command as printed.
                var command = new PrintCommand(new Printer("PDF", "PDF"), new[] { Order(Amoxicillin), Order(Lisinopril) }
                    .Select(o => new PrintItem(o, template, Target.NrmPrescription))) { PrintedCallback = () => printed++ };

                // One command makes one PDF. Single takes it, and its pages are checked one by
                // one.
                var pages = PrintedPdfs(1, () => Service(session, reasonDialog, new Messages()).Execute(command)).Single();

                // Rx #: on line 1, Patient: on line 3, both from column 1, below and right of the
                // 1.5 inch margins; Courier New 10 is 6 points a column.
                var lineHeight = new Font("Courier New", 10).GetHeight(72);
                // One order per page, since MultiplePerPage is left unset.
                Assert.Equal(2, pages.Count);
                var rxNum = Place(pages[0], "500101");
                // The 1.5 inch left margin is 108 points. The label "Rx #: " fills columns 1–6, so
                // the value starts 6 × 6 = 36 points further in, at 144, give or take 1.
                Assert.InRange(rxNum.X, 108 + 6 * 6 - 1, 108 + 6 * 6 + 1);
                // The top margin is also 108 points. The word's top edge sits a little off that,
                // hence the 104–110 range.
                Assert.InRange(rxNum.Y, 104, 110);
                var patient = Place(pages[0], "DOE,JOHN");
                // The label "Patient: " is 9 characters, so the value starts at 108 + 54 = 162.
                Assert.InRange(patient.X, 108 + 9 * 6 - 1, 108 + 9 * 6 + 1);
                Assert.InRange(patient.Y, rxNum.Y + 2 * lineHeight - 1, rxNum.Y + 2 * lineHeight + 1);
                // The second order's Rx number sits exactly where the first order's does, so every
                // page uses the same template layout.
                Assert.Equal(rxNum, Place(pages[1], "500103"));
                // Only the lisinopril order needs a reason, and the dialog runs just once for the
                // whole command.
                Assert.Equal(1, reasonDialog.Runs);
                Assert.Equal(1, printed);
                // The order without a reason logs action 0 and no comment. The reason order logs
                // action 2 with the reason text and the dialog comment.
                Assert.Equal(new[] { "1001^PDF^0^", "1003^PDF^2^Pt: Rx lost: dropped in the rain" }, Logged(records).Select(l =>
                    string.Join("^", (string)l.Attribute("order"), (string)l.Attribute("printer"), (string)l.Attribute("action"), (string)l.Attribute("comment"))));
            }
        }

        [Fact]
        public void Print_RefusedByTheCheckOrWithTheReasonCancelled_PrintsAndLogsNothing()
        {
            using (var records = new RecordsFile())
            {
                var session = new CSS_Server().Session;
                var messages = new Messages();
                var reasonDialog = new ReasonDialog();
                var printed = 0;

                // A null template fails the validator. The service shows the message and stops
                // before any reason is asked.
                Service(session, reasonDialog, messages).Execute(new PrintCommand(new Printer("PDF", "PDF"),
                    new[] { new PrintItem(Order(Amoxicillin), null, Target.NrmPrescription) }) { PrintedCallback = () => printed++ });
                Assert.Equal(new[] { "Error loading the requested template(s)." }, messages.Shown);

                // The lisinopril order needs a reason, and Answer is null, so the dialog cancels.
                Service(session, reasonDialog, messages).Execute(new PrintCommand(new Printer("PDF", "PDF"),
                    new[] { new PrintItem(Order(Lisinopril), NrmTemplate(session), Target.NrmPrescription) }) { PrintedCallback = () => printed++ });
                // The single run comes from the second command, which shows the first one never
                // reached the dialog.
                Assert.Equal(1, reasonDialog.Runs);

                Assert.Equal(0, printed);
                Assert.Empty(Logged(records));
            }
        }

        [Fact]
        public void Renderer_PutsOneOrderOnEachPage_OrAsManyAsFitWhenMultiplePerPage()
        {
            using (new RecordsFile())
            {
                var template = NrmTemplate(new CSS_Server().Session);
                var items = new[] { Amoxicillin, Oxycodone, Lisinopril }.Select(o => new PrintItem(Order(o), template, Target.NrmPrescription)).ToArray();
                // Renders the whole command into memory through PreviewPrintController, so the
                // queue is not used. The preview page count is the number of pages the document
                // produced.
                int Pages(bool multiplePerPage)
                {
                    var controller = new PreviewPrintController();
                    // The mapper builds the PrintDocument that the print service would send.
                    // MultiplePerPage decides whether orders share a page.
                    var document = new PrintCommandToPrintDocumentMapper().Map(new PrintCommand(new Printer("PDF", "PDF"), items) { MultiplePerPage = multiplePerPage });
                    document.PrintController = controller;
                    document.Print();
                    return controller.GetPreviewPageInfo().Length;
                }

                // Three orders give three pages when each order gets its own page.
                Assert.Equal(3, Pages(false));
                // All three fit on one page when they may share.
                Assert.Equal(1, Pages(true));
            }
        }
    }
}
