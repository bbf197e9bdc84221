/*
 * Carries out a print command: checks it (a failure is shown to the user and nothing prints),
 * asks once for a reprint reason when any of its orders needs one (a cancel prints nothing),
 * prints the rendered document on the command's printer, logs each printed order (with the reason
 * where the order needed one), publishes a status text and then calls the command's printed
 * callback.
 */
using System;
using System.Drawing.Printing;
using System.Linq;
using EvneZo.Mapping;
using EvneZo.Messages;
using EvneZo.Validation;

namespace EvneZo.Printing
{
    internal class PrintService : IPrintService
    {
        private readonly IMapper<PrintCommand, PrintDocument> _renderer;
        private readonly IValidator<PrintCommand> _validator;
        private readonly IMessageService _messageService;
        /// <summary>
        /// Makes a new reason dialog for each command that needs a reason.
        /// </summary>
        private readonly Func<IPrintReasonChooserDialog> _reasonDialogFactory;
        private readonly IPrintReasonRepository _reasonRepository;
        private readonly IRxPrintLog _printLog;
        private readonly IStatusService _statusService;

        public void Execute(PrintCommand command)
        {
            // The items are taken once, so that the check, the document and the log see the same
            // ones even when the command's sequence is lazy.
            var items = command.Items.ToList();
            var listed = new PrintCommand(command.Printer, items) { MultiplePerPage = command.MultiplePerPage };
            var validation = _validator.Validate(listed);
            if (!validation)
            {
                _messageService.ShowMessage("Print", validation);
                return;
            }

            PrintReason reason = null;
            if (items.Any(i => i.Item.NeedsReason()))
            {
                new PrintReasonChooserPresenter(_reasonDialogFactory(), _reasonRepository).Execute(r => reason = r);
                if (reason == null)
                    return;
            }

            using (var document = _renderer.Map(listed))
                document.Print();

            foreach (var item in items)
                _printLog.LogPrint(item.Item, item.Target, command.Printer, item.Item.NeedsReason() ? reason : null);
            _statusService.SetStatus(string.Format("Printed {0} order(s) on {1}", items.Count, command.Printer.Name));
            if (command.PrintedCallback != null)
                command.PrintedCallback();
        }

        public PrintService(IMapper<PrintCommand, PrintDocument> renderer, IValidator<PrintCommand> validator,
            IMessageService messageService, Func<IPrintReasonChooserDialog> reasonDialogFactory,
            IPrintReasonRepository reasonRepository, IRxPrintLog printLog, IStatusService statusService)
        {
            _renderer = renderer;
            _validator = validator;
            _messageService = messageService;
            _reasonDialogFactory = reasonDialogFactory;
            _reasonRepository = reasonRepository;
            _printLog = printLog;
            _statusService = statusService;
        }
    }
}
