/*
 * A dialog for choosing a reason and adding comments. The presenter turns OK on or off through
 * SetOkSensitivity as the observer reports reason selections and comment edits.
 */
using System.Collections.Generic;

namespace EvneZo.Printing
{
	internal interface IPrintReasonChooserDialog
	{
		void Run();
		void Close();
		void SetObserver(IPrintReasonChooserDialogObserver observer);
		void SetReasons(IEnumerable<PrintReasonItem> reasons);
		void SetOkSensitivity(bool sensitive);
	}

	internal interface IPrintReasonChooserDialogObserver
	{
		void OkActivated();
		void CancelActivated();
		void ReasonSelected(PrintReasonItem reason);
		void ReasonUnselected();
		void CommentsChanged(string comments);
	}
}
