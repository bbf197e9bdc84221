/*
 * Groups the print items bound for one printer. It adds a multiple-per-page flag and a settable
 * callback. The printer and the items are fixed at construction.
 */
using System;
using System.Collections.Generic;

using EvneZo.Printing;

namespace EvneZo
{
    internal class PrintCommand
    {
        public PrintCommand(Printer printer, IEnumerable<PrintItem> items)
        {
            Printer = printer;
            Items = items;
        }

        #region Public Properties

        public Printer Printer { get; private set; }

        public IEnumerable<PrintItem> Items { get; private set; }

        public Action PrintedCallback { get; set; }

        public bool MultiplePerPage { get; set; }

        #endregion
    }
}
