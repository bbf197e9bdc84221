/*
 * Drives the batch print dialog. Execute builds one row per order with the templates for its
 * target, preselects a saved default printer and template, and then either prints at once or shows
 * the dialog. The dialog reports back through the observer methods. OkActivated requires both
 * choices on every row, closes the dialog and sends one print command per printer and template
 * target. Execute must run before OK, because it sets the rows, the callback and the
 * multiple-per-page flag.
 */
using System.Collections.Generic;
using System.Linq;
using EvneZo.Parameters;
using EvneZo.Templates;
using EvneZo.UI;
using System;

namespace EvneZo.Printing
{
    using System.Windows.Forms;
    using CIA_CSS;

    class BatchPrintDialogPresenter : IBatchPrintDialogObserver
    {
        /// <summary>
        /// Rows built by Execute; null until Execute has run.
        /// </summary>
        private BatchPrintItem[] _batchItems;
        /// <summary>
        /// Starts from the saved setting in Execute and then follows the dialog's changes.
        /// </summary>
        private bool _multiplePerPage;        
        /// <summary>
        /// Called after each printed command with that command's printer and items.
        /// </summary>
        private Action<Printer, IEnumerable<PrintItem>> _callback;

        private readonly ICSS_Session _session;
        private readonly IBatchPrintDialog _dlg;
        private readonly IPrintService _printSvc;
        private readonly IPrinterRepository _printerRepo;        
        private readonly ITemplateRepository _templateRepo;
        private readonly IParameterSettingRepository<DefaultPrinterParameter, Target> _dfltPrinterRepo;
        private readonly IParameterSettingRepository<DefaultTemplateEntryParameter, Target> _dfltTemplateRepo;
        private readonly IParameterSettingRepository<PrintPromptParameter> _printPromptRepo;
        private readonly IParameterSettingRepository<MultiplePerPageParameter> _multiPerPageSettingsRepo;
        
        public void OkActivated()
        {
            // Every row counts as selected, so this check only stops a batch with no orders at
            // all.
            System.Collections.Generic.List<BatchPrintItem> selecteds = (new List<BatchPrintItem>(_batchItems));
            if(!selecteds.Any())
            {
                System.Windows.Forms.MessageBox.Show("No orders selected to print.");
                return;
            }
            var filteredItems = selecteds.ToArray();
            // Both choices are required on every row: a single gap sends the user back to the
            // dialog, and nothing prints.
            if (filteredItems.Any(i => (i.SelectedPrinter == null) || (i.SelectedTemplate == null)))
            {
                _dlg.ShowSelectionsRequired();
                return;
            }

            // The dialog closes before printing, so any print error surfaces after it is gone.
            _dlg.Close();
            
            // Rows are grouped by printer and then by template target. For example, three rows on
            // one printer, two CII and one non-CII, produce two print commands.
            var groupedItems = from i in filteredItems
                               group i by i.SelectedPrinter;

            foreach (var printQueue in groupedItems)
            {
                if (printQueue.Key != null)
                {
                    Printer printer = printQueue.Key.Value;

                    var groupedByTarget = from pg in printQueue
                                          group pg by pg.SelectedTemplate.Target;

                    foreach (var targetedGroup in groupedByTarget)
                    {
                        // This query is lazy: each enumeration, including the one the callback
                        // receives, loads the templates again and builds new PrintItem objects.
                        var printItems = targetedGroup.Select(bi => new PrintItem(bi.Printable,
                            _templateRepo.Get(bi.SelectedTemplate), bi.SelectedTemplate.Target));

                        try
                        {
                            // The callback is wrapped so it receives only this group's printer and
                            // items, not the whole batch.
                            _printSvc.Execute(new PrintCommand(printer, printItems) { MultiplePerPage = _multiplePerPage, PrintedCallback = () => _callback(printer, printItems) });
                        }
                        catch (Exception e)
                        {
                            // The error is written to a session trace and rethrown unchanged, so
                            // the caller still sees it, and the remaining groups are not printed.
                            int num  = _session.TraceBegin("EvneZo", "Error");
                            _session.TraceAdd(num, "Error", true);
                            _session.TraceAdd(num, e.ToString(), false);
                            _session.TraceEnd(num);
                            throw;
                        }
                    }
                }
            }
        }

        public void CancelActivated()
        {
            _dlg.Close();
        }
        
        public void OnMultiplePerPageChanged(bool multiplePerPage)
        {
            // Only records the choice; it takes effect when OK builds the print commands.
            _multiplePerPage = multiplePerPage;
        }

        public BatchPrintDialogPresenter(
            IBatchPrintDialog dialog, 
            CIA_CSS.ICSS_Session session, 
            IPrintService printService, 
            IPrinterRepository printerRepository,
            ITemplateRepository templateRepository, 
            IParameterSettingRepository<DefaultPrinterParameter, Target> defaultPrinterSettingsRepository,
            IParameterSettingRepository<DefaultTemplateEntryParameter, Target> defaultTemplateSettingsRepository,
            IParameterSettingRepository<PrintPromptParameter> printPromptSettingsRepository,
            IParameterSettingRepository<MultiplePerPageParameter> multiplePerPageSettingsRepository)
        {
            _dlg = dialog;
            _session = session;
            _printSvc = printService;
            _printerRepo = printerRepository;
            _templateRepo = templateRepository;
            _dfltPrinterRepo = defaultPrinterSettingsRepository;
            _dfltTemplateRepo = defaultTemplateSettingsRepository;
            _printPromptRepo = printPromptSettingsRepository;
            _multiPerPageSettingsRepo = multiplePerPageSettingsRepository;

            // Registers for the OK, Cancel and multiple-per-page callbacks before the dialog can
            // run.
            _dlg.SetObserver(this);
        }

        public void Execute(IEnumerable<Tuple<IPrintable, Target>> printItems, Action<Printer, IEnumerable<PrintItem>> callback)
        {                      
            // Each row lists every template for its target and preselects the saved defaults;
            // either default may be null.
            _batchItems = printItems.Select(i => new BatchPrintItem(i.Item1, _templateRepo.GetAll(i.Item2))
                                       {
                                           SelectedPrinter = GetDefaultPrinter(i.Item2),
                                           SelectedTemplate = GetDefaultTemplate(i.Item2)
                                       })
                                       .ToArray();
            _callback = callback;

            // ParameterLevel.All is converted implicitly to a target with no entity.
            _multiplePerPage = _multiPerPageSettingsRepo.Get(ParameterLevel.All).MultiplePerPage;

            //skip the dialog if we have all of the defaults and the prompt is off
            if (_batchItems.All(i => (i.SelectedPrinter != null) && (i.SelectedTemplate != null)))
            {
                // A missing prompt setting counts as true, so the dialog is skipped only when
                // prompting is explicitly off. With no orders, All is true, so this path reaches
                // OK, which shows the no-orders message.
                if (!_printPromptRepo.Get(ParameterLevel.All).Prompt.GetValueOrDefault(true))
                {
                    OkActivated();
                    return;
                }
            }
            
            // Otherwise the dialog receives the flag, the rows and every known printer, and Run
            // hands control to it until OK or Cancel.
            _dlg.SetMultiplePerPage(_multiplePerPage);
            _dlg.SetItems(_batchItems, _printerRepo.GetAll());            
            _dlg.Run();
        }

        private TemplateEntry GetDefaultTemplate(Target target)
        {
            var param = _dfltTemplateRepo.Get(ParameterLevel.All, target);
            // No saved name means the target starts with no preselected template.
            if ((param == null) || string.IsNullOrEmpty(param.TemplateName)) return null;

            var templateName = param.TemplateName;
            return TemplateEntry.CreateExisting(templateName, target, templateName);
        }

        private Printer? GetDefaultPrinter(Target target)
        {
            var param = _dfltPrinterRepo.Get(ParameterLevel.All, target);
            // A saved printer is used only if a printer with the same name is still listed.
            // Otherwise the row starts without one, which forces the dialog to be shown.
            if (param == null || param.Printer == null || !_printerRepo.GetAll().Any(p => p.Name == param.Printer.Value.Name)) return null;
            return param.Printer;
        }
    }
}
