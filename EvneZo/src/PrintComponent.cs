/*
 * The printing component's start: a COM-visible class that the host creates by ProgID. Each
 * instance takes the host's session and builds the session-backed repositories and services once;
 * each public method runs one job. Print takes the orders as XML text: each element under the root
 * is one order, and its child elements become the order's fields (Drug gives its label), to which
 * the print time is added as PrintDateTime. The target detectors tell prescriptions from orders for
 * signature, and each kind present goes through the print dialog with its Non-CII, CII and C35
 * targets. BatchPrint takes the same XML and shows one row per order, with the templates of the
 * order's own target. Both list each printed order as "label^printer", one per line.
 * PrinterPreferences edits the default printers and the print prompt at the levels that the
 * user's print key allows.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using CIA_CSS;
using CSS_User;
using EvneZo.Authorization.VC;
using EvneZo.Mapping;
using EvneZo.Messages.Swf;
using EvneZo.Parameters;
using EvneZo.Parameters.VC;
using EvneZo.Printing;
using EvneZo.Printing.Swf;
using EvneZo.Printing.VC;
using EvneZo.Serialization;
using EvneZo.Templates;
using EvneZo.Templates.VC;
using EvneZo.VC;
using Medsphere.FMDateTime.VC;

namespace EvneZo
{
    [Guid("eab67452-5649-4b9b-91b7-802d01e1203e"), ComVisible(true), ProgId("EvneZo.PRINTSVC")]
    public class PrintComponent
    {
        private const string LABEL_FIELD = "Drug";
        private const string PRINT_TIME_FIELD = "PrintDateTime";

        /// <summary>
        /// Names of the stored settings; the default template is one setting per target, named
        /// with the target's template code after this prefix.
        /// </summary>
        private const string PROMPT_PARAMETER = "BEHORXF PRINT PROMPT";
        private const string DEFAULT_PRINTER_PARAMETER = "BEHORXF DEFAULT PRINTER";
        private const string DEFAULT_TEMPLATE_PARAMETER = "BEHORXF DEFAULT TEMPLATE ";
        private const string MULTIPLE_PER_PAGE_PARAMETER = "BEHORXF MULTIPLE PER PAGE";

        /// <summary>
        /// The Non-CII, CII and C35 targets handed to the print dialog for each kind of order.
        /// </summary>
        private static readonly Target[] PrescriptionTargets = { Target.NrmPrescription, Target.CiiPrescription, Target.C35Prescription };
        private static readonly Target[] OrderForSignatureTargets = { Target.NrmOrderForSignature, Target.CiiOrderForSignature, Target.C35OrderForSignature };

        private readonly ISerializer<Template> _templateSerializer = new TemplateXmlSerializer(new TemplateToTemplateDtoMapper(), new TemplateDtoToTemplateMapper());
        private readonly ITemplateRepository _templateRepo;
        private readonly IPrinterRepository _printerRepo;
        private readonly IParameterSettingRepository<PrintPromptParameter> _promptRepo;
        private readonly IParameterSettingRepository<DefaultTemplateEntryParameter, Target> _defaultTemplateRepo;
        private readonly IParameterSettingRepository<DefaultPrinterParameter, Target> _defaultPrinterRepo;
        private readonly IParameterSettingRepository<MultiplePerPageParameter> _multiplePerPageRepo;
        private readonly IMapper<PrintCommand, PrintDocument> _renderer = new PrintCommandToPrintDocumentMapper();
        private readonly IPrintService _printService;
        private readonly CurrentDateTimeFieldInstanceFactory _printTimeFactory;
        private readonly IPrintableTargetAutoDetector _targetDetector = new CompositePrintableTargetAutoDetector(
            new IPrintableTargetAutoDetector[] { new NoRxNumPrintableTargetAutoDetector(), new DefaultPrintableTargetAutoDetector() });
        private readonly ICSS_Session _session;

        public PrintComponent()
        {
            var session = new CSS_Server().Session;
            var templateCodeMapper = new TargetToTemplateCodeMapper();
            _templateRepo = new TemplateRepository(session, _templateSerializer,
                templateCodeMapper, new FMDateTimeParser(), new FMDateTimeFormatter());
            _printerRepo = new PrinterRepository(session);
            _promptRepo = new ParameterSettingRepository<PrintPromptParameter>(session, PROMPT_PARAMETER, new PrintPromptParameterSerializer());
            _defaultTemplateRepo = new CompositeParameterSettingRepository<DefaultTemplateEntryParameter, Target>(
                ((Target[])Enum.GetValues(typeof(Target))).ToDictionary(t => t, t => (IParameterSettingRepository<DefaultTemplateEntryParameter>)
                    new ParameterSettingRepository<DefaultTemplateEntryParameter>(session, DEFAULT_TEMPLATE_PARAMETER + templateCodeMapper.Map(t), new DefaultTemplateEntryParameterSerializer())));
            _defaultPrinterRepo = new ParameterSettingRepository<DefaultPrinterParameter, Target>(session, DEFAULT_PRINTER_PARAMETER,
                new PrinterParameterSerializer<DefaultPrinterParameter>(), new TargetToDefaultPrinterInstanceMapper());
            _multiplePerPageRepo = new ParameterSettingRepository<MultiplePerPageParameter>(session, MULTIPLE_PER_PAGE_PARAMETER, new MultiplePerPageParameterSerializer());
            _printService = new PrintService(_renderer, new PrintCommandValidator(), new MessageService(),
                () => new PrintReasonChooserDialog(), new BasicPrintReasonRepository(), new RxPrintLog(session), new StatusService(session));
            _printTimeFactory = new CurrentDateTimeFieldInstanceFactory(PRINT_TIME_FIELD, new ServerCurrentDateTime(session));
            _session = session;
        }

        public string Print(string ordersXml)
        {
            var printed = new List<string>();
            foreach (var kind in Orders(ordersXml).GroupBy(IsOrderForSignature))
            {
                var targets = kind.Key ? OrderForSignatureTargets : PrescriptionTargets;
                using (var dialog = new CustomPrintDialog(_renderer))
                {
                    new CustomPrintDialogPresenter(dialog, _printService, _printerRepo, _templateRepo, _promptRepo,
                            _defaultTemplateRepo, _defaultPrinterRepo, _multiplePerPageRepo)
                        .Execute(kind, targets[0], targets[1], targets[2],
                            (printer, items) => printed.AddRange(items.Select(i => i.Item.Label + "^" + printer.Name)));
                }
            }
            return string.Join("\r\n", printed);
        }

        public string BatchPrint(string ordersXml)
        {
            var printed = new List<string>();
            using (var dialog = new BatchPrintDialog())
            {
                new BatchPrintDialogPresenter(dialog, _session, _printService, _printerRepo, _templateRepo,
                        _defaultPrinterRepo, _defaultTemplateRepo, _promptRepo, _multiplePerPageRepo)
                    .Execute(Orders(ordersXml).Select(order => Tuple.Create(order, _targetDetector.Detect(order).Value)),
                        (printer, items) => printed.AddRange(items.Select(i => i.Item.Label + "^" + printer.Name)));
            }
            return string.Join("\r\n", printed);
        }

        public void PrinterPreferences()
        {
            using (var dialog = new PrinterPreferencesDialog(new ParameterEntityRepository(_session), _printerRepo))
            {
                new PrinterPreferencesPresenter(dialog, new TargetToTemplateTypeMapper(), _defaultPrinterRepo, _promptRepo,
                        new AuthorizationService((ICSS_User)_session.FindServiceByProgID("CSS_User.User")))
                    .Execute();
            }
        }

        /// <summary>
        /// Runs the print-template editor: the templates of each target are listed, loaded, edited,
        /// previewed with a sample order, saved, imported, exported and marked inactive.
        /// </summary>
        public void EditTemplates()
        {
            var fieldRepo = new FieldRepository();
            using (var dialog = new Templates.Swf.TemplateEditorDialog())
            {
                new TemplateEditorPresenter(dialog, fieldRepo,
                        _templateSerializer,
                        new TargetToTemplateTypeMapper(), _templateRepo,
                        new Previewer(new SampleRepository(fieldRepo), new Templates.Swf.PreviewView(_renderer)))
                    .Execute();
            }
        }

        private IEnumerable<IPrintable> Orders(string ordersXml)
        {
            var document = new XmlDocument();
            document.LoadXml(ordersXml);
            return document.DocumentElement.ChildNodes.OfType<XmlElement>()
                .Select(order => new XmlNodePrintable(order, LABEL_FIELD, _printTimeFactory.Create()))
                .ToList();
        }

        private bool IsOrderForSignature(IPrintable order)
        {
            var target = _targetDetector.Detect(order);
            return target == Target.NrmOrderForSignature || target == Target.CiiOrderForSignature;
        }
    }
}
