/*
 * Supplies the fixed list of reprint reasons offered by the reason chooser. Each reason is a short
 * id paired with a display label.
 */
using System.Collections.Generic;

namespace EvneZo.Printing
{
    internal class BasicPrintReasonRepository : IPrintReasonRepository
    {
        #region Constants

        /// <summary>
        /// Built once and shared. The ids "1" to "9" are unique, and this order is the order handed
        /// to the dialog.
        /// </summary>
        private static readonly PrintReasonItem[] Reasons = new[]
        {
            new PrintReasonItem("1", "Printer: Printer unavailable in location"),
            new PrintReasonItem("2", "Printer: Rx paper unavailable in location"),
            new PrintReasonItem("3", "Printer: Print error"),
            new PrintReasonItem("4", "Printer: Printer jam"),
            new PrintReasonItem("5", "Pt: Rx lost"),
            new PrintReasonItem("6", "Pt: Rx destroyed"),
            new PrintReasonItem("7", "Pt: Rx stolen"),
            new PrintReasonItem("8", "Failed eRx transmission"),
            new PrintReasonItem("9", "Other")
        };

        #endregion

        #region Implementation of IPrintReasonRepository

        public IEnumerable<PrintReasonItem> GetReasons()
        {
            // Returns the shared array itself, not a copy.
            return Reasons;
        }

        #endregion
    }
}
