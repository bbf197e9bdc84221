/*
 * Drives the printer preferences dialog. It offers levels according to administrator rights and
 * one template type per print target. It records each choice the dialog reports into the fields
 * below and loads stored values when a prompt level or template type is picked. OK and Apply save
 * both settings, with a confirmation first when a default printer would be cleared. After each
 * change, the dialog's enabled controls are recomputed from the fields.
 */
namespace EvneZo.Printing
{
    #region Using Directives

    using System.Linq;

    using EvneZo.Authorization;
    using EvneZo.Mapping;
    using EvneZo.Parameters;
    using EvneZo.Templates;

    #endregion

    internal class PrinterPreferencesPresenter : IPrinterPreferencesDialogObserver
    {
        #region Fields

        /// <summary>
        /// Default printers, keyed by parameter target and by the template's print Target.
        /// </summary>
        private readonly IParameterSettingRepository<DefaultPrinterParameter, Target> _printerSettingsRepo;

        private readonly IParameterSettingRepository<PrintPromptParameter> _promptRepo;

        private readonly IPrinterPreferencesDialog _dlg;

        /// <summary>
        /// Null until a prompt level is picked. While it is null, the prompt control is disabled
        /// and no prompt setting is saved.
        /// </summary>
        private ParameterLevel? _promptLevel;

        /// <summary>
        /// Null means no stored or chosen value. It is saved as "0", the same as false.
        /// </summary>
        private bool? _printPrompt;

        /// <summary>
        /// The level the default printer is saved at. While it or the template type is null,
        /// SaveRxSetting writes nothing.
        /// </summary>
        private ParameterTarget _rxTarget;

        /// <summary>
        /// Its Target picks which stored default printer is read and written.
        /// </summary>
        private TemplateType _printerTemplate;

        /// <summary>
        /// Null means no printer. With a target set, saving null clears the stored printer after
        /// confirmation.
        /// </summary>
        private Printer? _rxPrinter;

        #endregion

        #region Implementation of IPrinterPreferencesDialogObserver

        public void OkActivated()
        {
            // The dialog closes only when the apply went through, so a declined confirmation keeps
            // it open with the choices intact.
            if (!DoApply())
                return;

            _dlg.Close();
        }

        /// <summary>
        /// Same save as OK, but the dialog stays open.
        /// </summary>
        public void ApplyActivated()
        {
            DoApply();
        }

        public void CancelActivated()
        {
            _dlg.Close();
        }

        public void PrintPromptLevelSelected(ParameterLevel level)
        {
            _promptLevel = level;
            UpdatePromptSensitivity();

            // Loads the stored prompt for the new level. A null parameter gives null, which the
            // dialog receives as having no value.
            _printPrompt = _promptRepo.Get(level)?.Prompt;
            _dlg.SetPrintPrompt(_printPrompt);
        }

        public void PrintPromptLevelUnselected()
        {
            _promptLevel = null;
            UpdatePromptSensitivity();
        }

        public void OrderPrinterTargetSelected(ParameterTarget target)
        {
            // Only records the level. The printer shown is reloaded when a template type is
            // selected.
            _rxTarget = target;
            UpdateRxSensitivity();
        }

        public void OrderPrinterTargetUnselected()
        {
            _rxTarget = null;
            UpdateRxSensitivity();
        }

        public void OrderPrinterTemplateTypeSelected(TemplateType template)
        {
            _printerTemplate = template;
            // Reads with the current _rxTarget, which is passed through as it stands even when no
            // level has been picked yet.
            _rxPrinter = _printerSettingsRepo.Get(_rxTarget, template.Target)?.Printer;
            _dlg.SetDefaultOrderPrinter(_rxPrinter);
            UpdateRxSensitivity();
        }

        public void OrderPrinterTemplateTypeUnselected()
        {
            _printerTemplate = null;
            // After this, applying with a level selected counts as clearing the printer and asks
            // for confirmation.
            _rxPrinter = null;
            _dlg.SetDefaultOrderPrinter(_rxPrinter);
            UpdateRxSensitivity();
        }

        public void OrderPrinterSelected(Printer printer)
        {
            // Overrides the loaded printer in memory only. Nothing is stored until OK or Apply.
            _rxPrinter = printer;
        }

        public void OrderPrinterUnselected()
        {
            _rxPrinter = null;
        }

        public void PrintPromptChanged(bool? prompt)
        {
            _printPrompt = prompt;
        }

        #endregion

        #region Constructors and Destructors

        public PrinterPreferencesPresenter(IPrinterPreferencesDialog dlg, IMapper<Target, TemplateType> targetToTtMapper,
            IParameterSettingRepository<DefaultPrinterParameter, Target> printerSettingsRepo,
            IParameterSettingRepository<PrintPromptParameter> printPromptRepo,
            IAuthorizationService authorizationService)
        {
            _dlg = dlg;

            _printerSettingsRepo = printerSettingsRepo;
            _promptRepo = printPromptRepo;

            // Administrators get System, Division, Location and CurrentUser for default printers,
            // and System, Division and CurrentUser for the prompt. Everyone else gets CurrentUser
            // only.
            var isAdmin = authorizationService.IsAdministrator();
            var admOrderLevels = new[] { ParameterLevel.System, ParameterLevel.Division };
            var userOrderLevels = new[] { ParameterLevel.CurrentUser };
            var locOrderLevels = new[] { ParameterLevel.Location };
            var allOrderLevels = admOrderLevels.Concat(locOrderLevels).Concat(userOrderLevels).ToArray();

            _dlg.SetOrderPrinterLevels(isAdmin ? allOrderLevels : userOrderLevels);
            _dlg.SetPrintPromptLevels(isAdmin ? admOrderLevels.Concat(userOrderLevels) : userOrderLevels);
            // Offers one template type per Target value, in enum order, each made by the mapper.
            _dlg.SetOrderPrinterTemplateTypes(((Target[]) System.Enum.GetValues(typeof(Target))).Select(targetToTtMapper.Map));
            _dlg.SetDefaultOrderPrinterSensitivity(true);
            _dlg.SetObserver(this);

            // With nothing selected yet, both updates pass false to the dialog.
            UpdatePromptSensitivity();
            UpdateRxSensitivity();
        }

        #endregion

        public void Execute()
        {
            _dlg.Run();
        }

        #region Save

        private bool DoApply()
        {
            // A declined confirmation saves nothing, neither the prompt nor the printer.
            if (!ConfirmChanges())
                return false;

            // The prompt is saved before the printer. Each save skips itself when its level is
            // unset.
            SavePrintPromptSetting();
            SaveRxSetting();

            return true;
        }

        private bool ConfirmChanges()
        {
            // Asks only when a printer level is set and no printer is chosen. For example, with
            // level CurrentUser and printer null, refusing the prompt returns false.
            return !IsClearingPrescriptionPrinter() || ConfirmOkToClearPrinter();
        }

        private bool ConfirmOkToClearPrinter()
        {
            return _dlg.ConfirmOkToClearPrinter();
        }

        private bool IsClearingPrescriptionPrinter()
        {
            // True even when no template type was ever chosen, because _rxPrinter is then null
            // too.
            return _rxTarget != null && !_rxPrinter.HasValue;
        }

        private void UpdatePromptSensitivity()
        {
            _dlg.SetPrintPromptSensitivity(_promptLevel.HasValue);
        }

        private void UpdateRxSensitivity()
        {
            // The target control tracks whether a level is set; the printer control tracks whether
            // a template type is set.
            _dlg.SetOrderPrinterTargetSensitivity(_rxTarget != null);
            _dlg.SetOrderPrinterSensitivity(_printerTemplate != null);
        }

        private void SavePrintPromptSetting()
        {
            if (_promptLevel == null)
                return;

            // The level converts implicitly to a ParameterTarget so it can be used as the key.
            _promptRepo.Set(_promptLevel.Value, new PrintPromptParameter {Prompt = _printPrompt});
        }

        private void SaveRxSetting()
        {
            if (_rxTarget == null || _printerTemplate == null)
                return;

            // A null printer serializes to null and so reaches the server as "@".
            _printerSettingsRepo.Set(_rxTarget, _printerTemplate.Target,
                                     new DefaultPrinterParameter {Printer = _rxPrinter});
        }

        #endregion
    }
}
