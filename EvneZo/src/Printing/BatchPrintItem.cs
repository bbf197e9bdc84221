/*
 * One order row in the batch print dialog: the order, the templates it may use, and the printer
 * and template picked for it. Setting either choice raises PropertyChanged with that property's
 * name, so bound controls refresh.
 */
using System.Collections.Generic;
using System.ComponentModel;
using EvneZo.Templates;

namespace EvneZo.Printing
{
    public class BatchPrintItem : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        private TemplateEntry _template;
        /// <summary>
        /// Nullable, because a row can start with no default printer.
        /// </summary>
        private Printer? _printer;

        public IPrintable Printable { get; private set; }
        /// <summary>
        /// Stored as given, so a lazy sequence passed in is enumerated again on every read.
        /// </summary>
        public IEnumerable<TemplateEntry> Templates { get; private set; }

        public TemplateEntry SelectedTemplate
        {
            get { return _template; }
            set
            {
                _template = value;
                // Raised on every assignment, even when the value has not changed.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedTemplate"));
            }
        }

        public Printer? SelectedPrinter
        {
            get { return _printer; }
            set
            {
                _printer = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPrinter"));
            }
        }

        public BatchPrintItem(IPrintable printable, IEnumerable<TemplateEntry> templates)
        {
            Printable = printable;
            Templates = templates;
        }
    }
}
