/*
 * Immutable pair of an id and a display label for one reprint reason. Both are set in the
 * constructor and read-only afterwards.
 */
namespace EvneZo.Printing
{
    public class PrintReasonItem
    {
        public PrintReasonItem(string id, string label)
        {
            Id = id;
            Label = label;
        }

        #region Public Properties

        public string Id { get; private set; }

        public string Label { get; private set; }

        #endregion
    }
}
