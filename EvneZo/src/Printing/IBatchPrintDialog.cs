/*
 * A view for printing several items at once. It shows the items with their printers, a
 * multiple-per-page option and a notice when selections are missing, and reports option changes to
 * its observer.
 */
using System.Collections.Generic;
using EvneZo.UI;

namespace EvneZo.Printing
{
	internal interface IBatchPrintDialog : IObservableDialog<IBatchPrintDialogObserver>
	{
		void ShowSelectionsRequired();		
		void SetItems(IEnumerable<BatchPrintItem> items, IEnumerable<Printer> printers);
		void SetMultiplePerPage(bool multiplePerPage);
	}

	internal interface IBatchPrintDialogObserver : IDialogObserver
	{
		void OnMultiplePerPageChanged(bool multiplePerPage);
	}
}
