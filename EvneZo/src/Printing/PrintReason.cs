/*
 * The reprint reason a user chose, with an optional comment. Its text is what the print log
 * records: the reason's label, followed by the comment when one was typed.
 */
namespace EvneZo.Printing
{
    public class PrintReason
    {
        public PrintReason(PrintReasonItem reason)
        {
            Reason = reason;
        }

        #region Public Properties

        public PrintReasonItem Reason { get; private set; }

        public string Comment { get; set; }

        #endregion

        public override string ToString()
        {
            return string.IsNullOrEmpty(Comment) ? Reason.Label : Reason.Label + ": " + Comment;
        }
    }
}
