/*
 * Sends prescriptions to print or preview in three groups: items that are neither CII nor C35, CII
 * items and C35 items, each with its own printer and template. The constructor registers the
 * presenter as the dialog's observer and loads every printer. Execute then loads the templates for
 * the three targets, preselects saved defaults, and either prints at once or runs the dialog.
 * While the dialog runs, its selection calls store printer and template choices in fields. Print
 * and preview later check those fields, build print items, split them by target and pass one
 * command per group to the print service or the preview. Each command's printed callback reports
 * its printer and items through the callback given to Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvneZo.Templates;
using EvneZo.Parameters;

namespace EvneZo.Printing
{
    /// <summary>
    /// Setting value read per target by GetDefaultPrinter; a null Printer means that target has no
    /// default printer.
    /// </summary>
    public class DefaultPrinterParameter : IPrinterParameter
    {
        public Printer? Printer { get; set; }
    }

    /// <summary>
    /// Setting value read per target for the preselected template; a null TemplateName means that
    /// target has no default template.
    /// </summary>
    public class DefaultTemplateEntryParameter
    {
        public string TemplateName { get; set; }
    }

    /// <summary>
    /// Setting read once in Execute to seed the multiple-orders-per-page choice shown in the
    /// dialog.
    /// </summary>
    public class MultiplePerPageParameter
    {
        public bool MultiplePerPage { get; set; }
    }

    /// <summary>
    /// Acts as the dialog's observer: the dialog reports user choices through the public methods,
    /// and the presenter pushes lists, labels, selections and printer details back to the dialog.
    /// </summary>
    internal class CustomPrintDialogPresenter : ICustomPrintDialogObserver
    {
        public string PrintPreviewTemplateSelected { get; set; }

        private readonly ICustomPrintDialog _dlg;
        /// <summary>
        /// Set by Execute and invoked by each command's PrintedCallback with that group's printer
        /// and item list.
        /// </summary>
        private Action<Printer, IEnumerable<PrintItem>> _callback;

        /// <summary>
        /// Holds the last printer picked in any of the four printer lists. Only PrinterUnselected
        /// clears it.
        /// </summary>
        private Printer? _currentPrinter;
        /// <summary>
        /// Group printers for NRM, CII and C35. A null value means that group gets no command when
        /// printing or previewing.
        /// </summary>
        private Printer? _nrmPrinter;
        private Printer? _ciiPrinter;
        private Printer? _c35Printer;
        /// <summary>
        /// Static, so every presenter instance shares it. It holds the printer of the last command
        /// handed to the action.
        /// </summary>
        private static Printer? _sessionPrinter;
        /// <summary>
        /// Snapshot taken in Execute. The Required properties and GetPrintItems enumerate it again
        /// on every call.
        /// </summary>
        private IEnumerable<IPrintable> _printables;
        /// <summary>
        /// Templates the user chose per group. Null counts as missing only when that group is
        /// required by the printables.
        /// </summary>
        private TemplateEntry _currentNrmTemplate;
        private TemplateEntry _currentCiiTemplate;
        private TemplateEntry _currentC35Template;
        private bool _multiplePerPage;
        private readonly IPrintService _printSvc;
        private readonly IPrinterRepository _printerRepo;
        private readonly ITemplateRepository _templateRepo;
        /// <summary>
        /// Template lists per target, filled by Execute. ValidateAndAct reads the first entry of
        /// each list; an empty list leaves that group without items.
        /// </summary>
        private List<TemplateEntry> _nrmTemplates;
        private List<TemplateEntry> _ciiTemplates;
        private List<TemplateEntry> _c35Templates;
        private readonly IParameterSettingRepository<PrintPromptParameter> _promptSettingRepo;
        private readonly IParameterSettingRepository<DefaultTemplateEntryParameter, Target> _templateSettingsRepo;
        private readonly IParameterSettingRepository<DefaultPrinterParameter, Target> _dfltPrinterSettingsRepo;
        private readonly IParameterSettingRepository<MultiplePerPageParameter> _multiPerPageSettingsRepo;

        /// <summary>
        /// ValidateAndAct may call the action once per group, so Close and Execute can run up to
        /// three times, once per command.
        /// </summary>
        public void PrintActivated()
        {
            ValidateAndAct(c =>
            {
                _dlg.Close();
                _printSvc.Execute(c);
            });
        }
        /// <summary>
        /// Each group that qualifies opens its own preview with its own command.
        /// </summary>
        public void PreviewActivated()
        {
            ValidateAndAct(c => _dlg.ShowPreview(c));
        }
        /// <summary>
        /// Previews only the group whose accepted strings include templateType, for example
        /// "CIIPRESCRIPTION" for the CII group. Matching is exact and case-sensitive.
        /// </summary>
        public void TemplateTypePreviewActivated(string templateType)
        {
            ValidateAndActOnTemplateType(c => _dlg.ShowPreview(c), templateType);
        }
        public void CancelActivated()
        {
            _dlg.Close();
        }

        /// <summary>
        /// Stores the printer both as the group printer and as the current printer, then fills the
        /// dialog's detail fields from the repository's details.
        /// </summary>
        public void NrmPrinterSelected(Printer printer)
        {
            _nrmPrinter = printer;
            _currentPrinter = printer;
            PrinterDetails details = _printerRepo.GetDetails(printer);
            _dlg.SetPrinterStatus(details.Status);
            _dlg.SetPrinterComment(details.Comment);
            _dlg.SetPrinterType(details.Type);
            _dlg.SetPrinterWhere(details.Where);
        }
        /// <summary>
        /// Clears the group printer and blanks all four detail fields, but leaves _currentPrinter
        /// as it was.
        /// </summary>
        public void NrmPrinterUnselected()
        {
            _nrmPrinter = null;
            _dlg.SetPrinterStatus(string.Empty);
            _dlg.SetPrinterType(string.Empty);
            _dlg.SetPrinterWhere(string.Empty);
            _dlg.SetPrinterComment(string.Empty);
        }

        /// <summary>
        /// Does the same as NrmPrinterSelected, but for the CII group printer.
        /// </summary>
        public void CiiPrinterSelected(Printer printer)
        {
            _ciiPrinter = printer;
            _currentPrinter = printer;
            PrinterDetails details = _printerRepo.GetDetails(printer);
            _dlg.SetPrinterStatus(details.Status);
            _dlg.SetPrinterComment(details.Comment);
            _dlg.SetPrinterType(details.Type);
            _dlg.SetPrinterWhere(details.Where);
        }
        public void CiiPrinterUnselected()
        {
            _ciiPrinter = null;
            _dlg.SetPrinterStatus(string.Empty);
            _dlg.SetPrinterType(string.Empty);
            _dlg.SetPrinterWhere(string.Empty);
            _dlg.SetPrinterComment(string.Empty);
        }

        /// <summary>
        /// Does the same as NrmPrinterSelected, but for the C35 group printer.
        /// </summary>
        public void C35PrinterSelected(Printer printer)
        {
            _c35Printer = printer;
            _currentPrinter = printer;
            PrinterDetails details = _printerRepo.GetDetails(printer);
            _dlg.SetPrinterStatus(details.Status);
            _dlg.SetPrinterComment(details.Comment);
            _dlg.SetPrinterType(details.Type);
            _dlg.SetPrinterWhere(details.Where);
        }
        public void C35PrinterUnselected()
        {
            _c35Printer = null;
            _dlg.SetPrinterStatus(string.Empty);
            _dlg.SetPrinterType(string.Empty);
            _dlg.SetPrinterWhere(string.Empty);
            _dlg.SetPrinterComment(string.Empty);
        }

        /// <summary>
        /// Changes only _currentPrinter and the details. No group printer changes, so nothing here
        /// affects what ValidateAndAct prints.
        /// </summary>
        public void PrinterSelected(Printer printer)
        {
            _currentPrinter = printer;
            PrinterDetails details = _printerRepo.GetDetails(printer);
            _dlg.SetPrinterStatus(details.Status);
            _dlg.SetPrinterComment(details.Comment);
            _dlg.SetPrinterType(details.Type);
            _dlg.SetPrinterWhere(details.Where);
        }
        public void PrinterUnselected()
        {
            _currentPrinter = null;
            _dlg.SetPrinterStatus(string.Empty);
            _dlg.SetPrinterType(string.Empty);
            _dlg.SetPrinterWhere(string.Empty);
            _dlg.SetPrinterComment(string.Empty);
        }
        /// <summary>
        /// Template choices are plain field writes. The Unselected variants store null, which
        /// TemplateSelectionMissing then reports when the group is required.
        /// </summary>
        public void NrmTemplateSelected(TemplateEntry template)
        {
            _currentNrmTemplate = template;
        }
        public void NrmTemplateUnselected()
        {
            _currentNrmTemplate = null;
        }
        public void CiiTemplateSelected(TemplateEntry template)
        {
            _currentCiiTemplate = template;
        }
        public void CiiTemplateUnselected()
        {
            _currentCiiTemplate = null;
        }
        public void C35TemplateSelected(TemplateEntry template)
        {
            _currentC35Template = template;
        }
        public void C35TemplateUnselected()
        {
            _currentC35Template = null;
        }
        /// <summary>
        /// Copied onto every command built after this call.
        /// </summary>
        public void MultipleOrdersPerPageChanged(bool multiplePerPage)
        {
            _multiplePerPage = multiplePerPage;
        }

        /// <summary>
        /// Registers itself as observer before anything else, so dialog events reach this
        /// presenter. The full printer list goes to the dialog before Execute runs.
        /// </summary>
        public CustomPrintDialogPresenter(ICustomPrintDialog dialog,
            IPrintService printService,
            IPrinterRepository printerRepository,
            ITemplateRepository templateRepository,
            IParameterSettingRepository<PrintPromptParameter> promptSettingRepository,
            IParameterSettingRepository<DefaultTemplateEntryParameter, Target> defaultTemplateSettingsRepository,
            IParameterSettingRepository<DefaultPrinterParameter, Target> defaultPrinterSettingsRepository,
            IParameterSettingRepository<MultiplePerPageParameter> multiplePerPageSettingsRepository)
        {
            _dlg = dialog;
            _dlg.SetObserver(this);
            _printSvc = printService;
            _printerRepo = printerRepository;
            _templateRepo = templateRepository;
            _templateSettingsRepo = defaultTemplateSettingsRepository;
            _promptSettingRepo = promptSettingRepository;
            _dfltPrinterSettingsRepo = defaultPrinterSettingsRepository;
            _multiPerPageSettingsRepo = multiplePerPageSettingsRepository;

            _dlg.SetPrinters(new List<Printer>(_printerRepo.GetAll()));
        }

        public void Execute(IEnumerable<IPrintable> printables,
            Target nrmTarget,
            Target ciiTarget,
            Target c35Target,
            Action<Printer, IEnumerable<PrintItem>> callback)
        {
            // Copies the printables into a list so every later query sees the same items, even if
            // the caller's sequence is lazy.
            _printables = new List<IPrintable>(printables);
            _callback = callback;
            _nrmTemplates = new List<TemplateEntry>(_templateRepo.GetAll(nrmTarget));
            _ciiTemplates = new List<TemplateEntry>(_templateRepo.GetAll(ciiTarget));
            _c35Templates = new List<TemplateEntry>(_templateRepo.GetAll(c35Target));

            // Saved default template per target. FindIndex returns -1 when no template in the list
            // has the saved name.
            var defaultNrmT = _templateSettingsRepo.Get(ParameterLevel.All, nrmTarget);
            var defaultCiiT = _templateSettingsRepo.Get(ParameterLevel.All, ciiTarget);
            var defaultC35T = _templateSettingsRepo.Get(ParameterLevel.All, c35Target);

            var selectedNrmIndex = _nrmTemplates.FindIndex(t => t.Name == defaultNrmT.TemplateName);
            var selectedCiiIndex = _ciiTemplates.FindIndex(t => t.Name == defaultCiiT.TemplateName);
            var selectedC35Index = _c35Templates.FindIndex(t => t.Name == defaultC35T.TemplateName);

            var nrmPrinter = GetDefaultPrinter(nrmTarget);
            var ciiPrinter = GetDefaultPrinter(ciiTarget);
            var c35Printer = GetDefaultPrinter(c35Target);

            // All three labels use nrmTarget as prefix. For example, NrmPrescription yields
            // "NrmPrescription-Non-CII", "NrmPrescription-CII" and "NrmPrescription-C35".
            _dlg.SetTemplateLabels(nrmTarget + "-Non-CII", nrmTarget + "-CII", nrmTarget + "-C35");
            // Each template list is enabled only when at least one printable belongs to its group.
            _dlg.SetTemplateSensitivity(NrmRequired, CiiRequired, C35Required);
            _dlg.SetNrmTemplates(_nrmTemplates);
            _dlg.SetCiiTemplates(_ciiTemplates);
            _dlg.SetC35Templates(_c35Templates);
            _multiplePerPage = _multiPerPageSettingsRepo.Get(ParameterLevel.All).MultiplePerPage;
            _dlg.SetMultiplePerPage(_multiplePerPage);
            // An index may be -1 when no saved default matched.
            _dlg.SelectCiiTemplate(selectedCiiIndex);
            _dlg.SelectNrmTemplate(selectedNrmIndex);
            _dlg.SelectC35Template(selectedC35Index);
            _dlg.SetDefaultPrinters(nrmPrinter, ciiPrinter, c35Printer);
            // Prints without showing the dialog only when these hold: an NRM default printer
            // exists, NRM and CII default templates were both found, every required group has a
            // template and the CII and C35 groups, when required, a printer selected by this
            // point, and the saved prompt setting is explicitly false. A null Prompt counts as
            // true. PrintActivated acts on whatever printer and template fields have been stored
            // by this point.
            if (nrmPrinter.HasValue && selectedNrmIndex != -1 &&
                selectedCiiIndex != -1 && !TemplateSelectionMissing() &&
                (!CiiRequired || _ciiPrinter.HasValue) && (!C35Required || _c35Printer.HasValue) &&
                !_promptSettingRepo.Get(ParameterLevel.All).Prompt.GetValueOrDefault(true))
            {
                PrintActivated();
                return;
            }

            // Otherwise the dialog runs, and the user's actions come back through the observer
            // methods.
            _dlg.Run();
        }

        /// <summary>
        /// These properties scan _printables on every read. For printables [CII, plain],
        /// CiiRequired and NrmRequired are true and C35Required is false.
        /// </summary>
        private bool C35Required
        {
            get { return _printables.Any(p => p.IsC35()); }
        }

        private bool CiiRequired
        {
            get { return _printables.Any(p => p.IsCii()); }
        }

        private bool NrmRequired
        {
            // NRM covers whatever is neither CII nor C35, so every printable falls into at least
            // one group.
            get { return _printables.Any(p => !p.IsCii() && !p.IsC35()); }
        }

        /// <summary>
        /// Checks printers and templates, builds items, keeps per group only the items whose target
        /// matches that group's template list, and calls the action once per required group that
        /// has a printer.
        /// </summary>
        private void ValidateAndAct(Action<PrintCommand> action) //current option
        {
            // At least one group printer is enough to pass this check. A required group without a
            // printer is skipped silently further down.
            if (!_c35Printer.HasValue && !_ciiPrinter.HasValue && !_nrmPrinter.HasValue)
            {
                _dlg.WarnUserPrinterRequired();
                return;
            }
            if (TemplateSelectionMissing())
            {
                _dlg.WarnUserTemplatesRequired();
                return;
            }
            // GetPrintItems is lazy. Putting the results into a list means _templateRepo.Get runs
            // once per printable, not once per Where pass.
            IEnumerable<PrintItem> printItems = GetPrintItems();
            IList<PrintItem> items = printItems as IList<PrintItem> ?? printItems.ToList();
            IEnumerable<PrintItem> ciiPrintItems = null;
            IEnumerable<PrintItem> nrmPrintItems = null;
            IEnumerable<PrintItem> c35PrintItems = null;

            // The first template's Target picks which item target name this group keeps, compared
            // as the upper-cased enum name. If that list's first target is NrmPrescription, only
            // items whose Target prints as "NRMPRESCRIPTION" stay. Any other target, or an empty
            // list, leaves the group null.
            Target? t = _nrmTemplates.Select(e => (Target?)e.Target).FirstOrDefault();
            if (t == Target.NrmOrderForSignature)
            {
                nrmPrintItems = items.Where(c => _nrmPrinter.HasValue && c.Target.ToString().ToUpper() == "NRMORDERFORSIGNATURE");
            }
            else if (t == Target.NrmPrescription)
            {
                nrmPrintItems = items.Where(c => _nrmPrinter.HasValue && c.Target.ToString().ToUpper() == "NRMPRESCRIPTION");
            }
            else if (t == Target.NrmReceipt)
            {
                nrmPrintItems = items.Where(c => _nrmPrinter.HasValue && c.Target.ToString().ToUpper() == "NRMRECEIPT");
            }

            // CII uses the same selection by the first entry of the CII template list.
            t = _ciiTemplates.Select(e => (Target?)e.Target).FirstOrDefault();
            if (t == Target.CiiOrderForSignature)
            {
                ciiPrintItems = items.Where(c => _ciiPrinter.HasValue && c.Target.ToString().ToUpper() == "CIIORDERFORSIGNATURE");
            }
            else if (t == Target.CiiPrescription)
            {
                ciiPrintItems = items.Where(c => _ciiPrinter.HasValue && c.Target.ToString().ToUpper() == "CIIPRESCRIPTION");
            }
            else if (t == Target.CiiReceipt)
            {
                ciiPrintItems = items.Where(c => _ciiPrinter.HasValue && c.Target.ToString().ToUpper() == "CIIRECEIPT");
            }

            t = _c35Templates.Select(e => (Target?)e.Target).FirstOrDefault();
            if (t == Target.C35OrderForSignature)
            {
                c35PrintItems = items.Where(c => _c35Printer.HasValue &&
                                                 c.Target.ToString().ToUpper() == "C35ORDERFORSIGNATURE");
            }
            else if (t == Target.C35Prescription)
            {
                c35PrintItems = items.Where(c => _c35Printer.HasValue &&
                                                 c.Target.ToString().ToUpper() == "C35PRESCRIPTION");
            }
            else if (t == Target.CiiReceipt)
            {
                c35PrintItems = items.Where(c => _c35Printer.HasValue && c.Target.ToString().ToUpper() == "CIIRECEIPT");
            }
            // Filters are run into lists only for groups that have a printer, so a later null
            // means no printer or no matching target.
            List<PrintItem> nrmItems = null, ciiItems = null, c35Items = null;
            if (_nrmPrinter.HasValue && nrmPrintItems != null)
            {
                nrmItems = nrmPrintItems.ToList();
            }
            if (_ciiPrinter.HasValue && ciiPrintItems != null)
            {
                ciiItems = ciiPrintItems.ToList();
            }
            if (_c35Printer.HasValue && c35PrintItems != null)
            {
                c35Items = c35PrintItems.ToList();
            }
            // Commands go out in NRM, CII, C35 order, so _sessionPrinter ends as the printer of
            // the last one. An empty but non-null list still yields a command when the group is
            // required.
            if (_nrmPrinter.HasValue && nrmItems != null && NrmRequired)
            {
                var nrmCmd = new PrintCommand(_nrmPrinter.Value, nrmItems);
                nrmCmd.MultiplePerPage = _multiplePerPage;
                // The lambda reads _nrmPrinter when it is invoked, not when it is built. A printer
                // change before the callback fires changes the reported printer, and a cleared
                // field makes Value throw.
                nrmCmd.PrintedCallback = () => _callback(_nrmPrinter.Value, nrmItems);
                _sessionPrinter = _nrmPrinter;
                action(nrmCmd);
            }
            // Same as the NRM command, for the CII group and its printer.
            if (_ciiPrinter.HasValue && ciiItems != null && CiiRequired)
            {
                var ciiCmd = new PrintCommand(_ciiPrinter.Value, ciiItems);
                ciiCmd.MultiplePerPage = _multiplePerPage;
                ciiCmd.PrintedCallback = () => _callback(_ciiPrinter.Value, ciiItems);
                _sessionPrinter = _ciiPrinter;
                action(ciiCmd);
            }
            // Same as the NRM command, for the C35 group and its printer.
            if (_c35Printer.HasValue && c35Items != null && C35Required)
            {
                var c35Cmd = new PrintCommand(_c35Printer.Value, c35Items);
                c35Cmd.MultiplePerPage = _multiplePerPage;
                c35Cmd.PrintedCallback = () => _callback(_c35Printer.Value, c35Items);
                _sessionPrinter = _c35Printer;
                action(c35Cmd);
            }

        }

        /// <summary>
        /// Filters items the same way as ValidateAndAct, but skips the Required checks. It acts
        /// only on the group named by templateType and sets each item's Printer before calling the
        /// action.
        /// </summary>
        private void ValidateAndActOnTemplateType(Action<PrintCommand> action, string templateType) //templateType based on print preview option
        {
            if (!_c35Printer.HasValue && !_ciiPrinter.HasValue && !_nrmPrinter.HasValue)
            {
                _dlg.WarnUserPrinterRequired();
                return;
            }
            if (TemplateSelectionMissing())
            {
                _dlg.WarnUserTemplatesRequired();
                return;
            }
            IEnumerable<PrintItem> printItems = GetPrintItems();
            IList<PrintItem> items = printItems as IList<PrintItem> ?? printItems.ToList();
            IEnumerable<PrintItem> ciiPrintItems = null;
            IEnumerable<PrintItem> nrmPrintItems = null;
            IEnumerable<PrintItem> c35PrintItems = null;

            Target? t = _nrmTemplates.Select(e => (Target?)e.Target).FirstOrDefault();
            if (t == Target.NrmOrderForSignature)
            {
                nrmPrintItems = items.Where(c => _nrmPrinter.HasValue && c.Target.ToString().ToUpper() == "NRMORDERFORSIGNATURE");
            }
            else if (t == Target.NrmPrescription)
            {
                nrmPrintItems = items.Where(c => _nrmPrinter.HasValue && c.Target.ToString().ToUpper() == "NRMPRESCRIPTION");
            }
            else if (t == Target.NrmReceipt)
            {
                nrmPrintItems = items.Where(c => _nrmPrinter.HasValue && c.Target.ToString().ToUpper() == "NRMRECEIPT");
            }

            t = _ciiTemplates.Select(e => (Target?)e.Target).FirstOrDefault();
            if (t == Target.CiiOrderForSignature)
            {
                ciiPrintItems = items.Where(c => _ciiPrinter.HasValue && c.Target.ToString().ToUpper() == "CIIORDERFORSIGNATURE");
            }
            else if (t == Target.CiiPrescription)
            {
                ciiPrintItems = items.Where(c => _ciiPrinter.HasValue && c.Target.ToString().ToUpper() == "CIIPRESCRIPTION");
            }
            else if (t == Target.CiiReceipt)
            {
                ciiPrintItems = items.Where(c => _ciiPrinter.HasValue && c.Target.ToString().ToUpper() == "CIIRECEIPT");
            }

            t = _c35Templates.Select(e => (Target?)e.Target).FirstOrDefault();
            if (t == Target.C35OrderForSignature)
            {
                c35PrintItems = items.Where(c => _c35Printer.HasValue &&
                                                 c.Target.ToString().ToUpper() == "C35ORDERFORSIGNATURE");
            }
            else if (t == Target.C35Prescription)
            {
                c35PrintItems = items.Where(c => _c35Printer.HasValue &&
                                                 c.Target.ToString().ToUpper() == "C35PRESCRIPTION");
            }
            else if (t == Target.CiiReceipt)
            {
                c35PrintItems = items.Where(c => _c35Printer.HasValue && c.Target.ToString().ToUpper() == "CIIRECEIPT");
            }
            // Each group list exists only when that group has a printer and a recognised first
            // template target.
            IList<PrintItem> nrmItems = null, ciiItems = null, c35Items = null;
            if (_nrmPrinter.HasValue && nrmPrintItems != null)
            {
                nrmItems = nrmPrintItems.ToList();
            }
            if (_ciiPrinter.HasValue && ciiPrintItems != null)
            {
                ciiItems = ciiPrintItems.ToList();
            }
            if (_c35Printer.HasValue && c35PrintItems != null)
            {
                c35Items = c35PrintItems.ToList();
            }
            if (_nrmPrinter.HasValue && nrmItems != null)
            {
                // Any templateType outside these three strings produces no NRM command.
                if (templateType == "NRMPRESCRIPTION" || templateType == "NRMORDERFORSIGNATURE" || templateType == "NRMRECEIPT")
                {
                    var nrmCmd = new PrintCommand(_nrmPrinter.Value, nrmItems);
                    nrmCmd.MultiplePerPage = _multiplePerPage;
                    nrmCmd.PrintedCallback = () => _callback(_nrmPrinter.Value, nrmItems);
                    // Sets the group printer on each item, so the preview sees which printer each
                    // item would use.
                    foreach (PrintItem x in nrmItems)
                    {
                        x.Printer = _nrmPrinter;
                    }
                    _sessionPrinter = _nrmPrinter;
                    action(nrmCmd);
                }
            }
            // Same as the NRM branch, gated by the CII strings and the CII printer.
            if (_ciiPrinter.HasValue && ciiItems != null)
            {
                if (templateType == "CIIPRESCRIPTION" || templateType == "CIIORDERFORSIGNATURE" || templateType == "CIIRECEIPT")
                {
                    var ciiCmd = new PrintCommand(_ciiPrinter.Value, ciiItems);
                    ciiCmd.MultiplePerPage = _multiplePerPage;
                    ciiCmd.PrintedCallback = () => _callback(_ciiPrinter.Value, ciiItems);
                    foreach (PrintItem x in ciiItems)
                    {
                        x.Printer = _ciiPrinter;
                    }
                    _sessionPrinter = _ciiPrinter;
                    action(ciiCmd);
                }
            }
            // Same as the NRM branch, gated by this block's accepted strings and the C35 printer.
            if (_c35Printer.HasValue && c35Items != null)
            {
                if (templateType == "C35PRESCRIPTION" || templateType == "C35ORDERFORSIGNATURE" || templateType == "CIIRECEIPT")
                {
                    var c35Cmd = new PrintCommand(_c35Printer.Value, c35Items);
                    c35Cmd.MultiplePerPage = _multiplePerPage;
                    c35Cmd.PrintedCallback = () => _callback(_c35Printer.Value, c35Items);
                    foreach (PrintItem x in c35Items)
                    {
                        x.Printer = _c35Printer;
                    }
                    _sessionPrinter = _c35Printer;
                    action(c35Cmd);
                }
            }
        }

        /// <summary>
        /// A group with no printables never counts as missing, even when its template is null.
        /// </summary>
        private bool TemplateSelectionMissing()
        {
            return NrmTemplateSelectionMissing() || CiiTemplateSelectionMissing() || C35TemplateSelectionMissing();
        }

        private bool C35TemplateSelectionMissing()
        {
            return C35Required && _currentC35Template == null;
        }
        private bool CiiTemplateSelectionMissing()
        {
            return CiiRequired && _currentCiiTemplate == null;
        }
        private bool NrmTemplateSelectionMissing()
        {
            return NrmRequired && _currentNrmTemplate == null;
        }

        /// <summary>
        /// A null stored setting becomes an empty parameter, so a target with no saved printer
        /// returns null instead of throwing.
        /// </summary>
        private Printer? GetDefaultPrinter(Target target)
        {
            var val = _dfltPrinterSettingsRepo.Get(ParameterLevel.All, target) ?? new DefaultPrinterParameter();
            return val.Printer;
        }

        /// <summary>
        /// Lazy projection. A printable takes the CII template if IsCii, else the C35 template if
        /// IsC35, else the NRM template, and the item's Target is that template's Target. The
        /// validation in both callers ensures each required group's template is non-null before
        /// this runs, so a.Template is never null here.
        /// </summary>
        private IEnumerable<PrintItem> GetPrintItems()
        {
            return _printables.Select(p => new
            {
                Printable = p,
                Template = p.IsCii() ? _currentCiiTemplate : (p.IsC35() ? _currentC35Template : _currentNrmTemplate)
            }).Select(a => new PrintItem(a.Printable, _templateRepo.Get(a.Template), a.Template.Target));
        }


    }
   
}
