/*
 * Runs the reprint-reason dialog. The constructor fills it with the repository's reasons, disables
 * OK and registers itself as observer. Selection and comment events store the chosen reason and
 * comment. OK closes the dialog and passes a PrintReason built from them to the callback given to
 * Execute, so Execute must run before OK. Cancel closes the dialog without calling back.
 */
namespace EvneZo.Printing
{
    using System;

    internal class PrintReasonChooserPresenter : IPrintReasonChooserDialogObserver
    {
        private Action<PrintReason> _cb;

        private PrintReasonItem _reason;

        private string _comments;

        private readonly IPrintReasonChooserDialog _dlg;

        #region Implementation of IPrintReasonChooserDialogObserver

        public void OkActivated()
        {
            // Closes the dialog before calling back. OK is enabled only while a reason is
            // selected, and the comment is null if none was typed.
            _dlg.Close();
            _cb(new PrintReason(_reason) {Comment = _comments});
        }

        public void CancelActivated()
        {
            _dlg.Close();
        }

        public void ReasonSelected(PrintReasonItem reason)
        {
            _reason = reason;
            _dlg.SetOkSensitivity(true);
        }

        public void ReasonUnselected()
        {
            _reason = null;
            // Disabling OK here keeps the callback from getting a null reason.
            _dlg.SetOkSensitivity(false);
        }

        public void CommentsChanged(string comments)
        {
            _comments = comments;
        }

        #endregion

        #region Public Methods

        public void Execute(Action<PrintReason> callback)
        {
            if (callback == null)
                throw new ArgumentNullException("callback");

            // Each Execute replaces the previous callback.
            _cb = callback;
            _dlg.Run();
        }

        #endregion

        #region Constructors and Destructors

        public PrintReasonChooserPresenter(IPrintReasonChooserDialog dialog, IPrintReasonRepository reasonRepository)
        {
            _dlg = dialog;

            _dlg.SetReasons(reasonRepository.GetReasons());
            _dlg.SetOkSensitivity(false);
            _dlg.SetObserver(this);
        }

        #endregion
    }
}
